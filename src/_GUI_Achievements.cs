using UnityEngine;
using System.Collections;

/// <summary>
/// Achievements window, opened from the car shop, the pause window, the game over window and when a
/// run earns one. It lists the flags of _GameManager.GAMECENTER that are earned.
/// </summary>
[System.Serializable]
public class _GUI_Achievements : MonoBehaviour
{
	private GameObject thisParent;
	private GUITexture button_close;
	private GUIText list;

	public virtual void Awake ()
	{
		_GameManager.GUI_Window_Achievements = gameObject;
		// Hidden until a window shows it; Awake still runs first and publishes it to _GameManager.
		gameObject.SetActiveRecursively(false);
		button_close = transform.FindChild("button_close").guiTexture;
		list = transform.FindChild("list").guiText;
	}

	public virtual void OnEnable ()
	{
		// Over the car shop the window takes its place, as _GUI_SHOP does with its parent; over the
		// pause and game over windows it hides nothing.
		if(_GameManager.GUI_Window_CARSHOP != null && _GameManager.GUI_Window_CARSHOP.active){
			thisParent = _GameManager.GUI_Window_CARSHOP;
			thisParent.SetActiveRecursively(false);
		}
		int count = 0;
		string earned = string.Empty;
		foreach(string ach in GameCenterPlugin.ACHIEVEMENTS){
			if((bool)_GameManager.GAMECENTER.GetType().GetField(ach).GetValue(_GameManager.GAMECENTER)){
				count++;
				earned += "\n" + ach.Substring(4).Replace("_", " ");
			}
		}
		list.text = _GameManager.translate("Conquistas: ", "Achievements: ") + count + "/" + GameCenterPlugin.ACHIEVEMENTS.Length + earned;
	}

	public virtual void OnDisable ()
	{
		if(thisParent != null) thisParent.SetActiveRecursively(true);
		thisParent = null;
	}

	public virtual void Update ()
	{
		if(!_GameManager.MsgBox._visible){
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				for(int i = 0; i < Input.touchCount; i++){
					Touch touch = Input.touches[i];
					if(touch.phase == TouchPhase.Began && button_close.HitTest(touch.position)) StartCoroutine(Close());
				}
			}else{
				if(Input.GetKeyDown("q")) StartCoroutine(Close());
			}
		}
	}

	public virtual IEnumerator Close ()
	{
		_GameManager.effectManager.playButtonTouch();
		button_close.animation.Play("button_click");
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActiveRecursively(false);
	}

	public virtual void Main (){}
}
