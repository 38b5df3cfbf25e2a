/*
 * Shared modal dialog that registers itself as _GameManager.MsgBox, caches its child objects and
 * starts hidden. Confirm and Alert are coroutines that show the box after 0.2 s and poll input
 * once per frame until a button is chosen. Wait shows only a message and returns with the box
 * still up. After Confirm finishes, callers read the choice through confirmOption, which also
 * hides the box; Alert hides itself. _visible lets other screens, such as the home menu, skip
 * their touch input while the box is shown.
 */
using UnityEngine;
using System.Collections;

public class _GUI_MsgBox : MonoBehaviour
{
	private GameObject title;
	private GameObject msg;
	private GameObject button_ok;
	private GameObject button_0;
	private GameObject button_1;
	
	private GameObject bg_screen;
	private GameObject bg_msg;
	private GameObject bg_title;
	
	/// <summary>
	/// -1 means no choice yet. Confirm sets 0 for button_0 or the n key and 1 for button_1 or the s
	/// key; Alert sets 0.
	/// </summary>
	private int _option=-1;
	public bool _visible;
	
	
	public virtual void Awake () {
		_GameManager.MsgBox = this;
		bg_screen = transform.FindChild("bg_screen").gameObject;
		bg_msg = transform.FindChild("bg_msg").gameObject;
		bg_title = transform.FindChild("bg_title").gameObject;
		title = transform.FindChild("title").gameObject;
		msg = transform.FindChild("msg").gameObject;
		button_ok = transform.FindChild("button_ok").gameObject;
		button_0 = transform.FindChild("button_0").gameObject;
		button_1 = transform.FindChild("button_1").gameObject;
		Hide();
	}
	
	/// <summary>
	/// Button1 labels the button that yields 1 and Button0 the one that yields 0, so the argument
	/// order is the reverse of the result values.
	/// </summary>
	public virtual IEnumerator Confirm (string Title, string Msg, string Button1, string Button0) {
		yield return new WaitForSeconds(0.2f);
		_option = -1;
		button_ok.active = false;
		_visible = true;
		
		title.guiText.text = Title;
		msg.guiText.text = Msg;
		button_0.transform.FindChild("text").guiText.text = Button0;
		button_1.transform.FindChild("text").guiText.text = Button1;
		
		button_0.active = true;
		button_1.active = true;
		
		bg_screen.active = true;
		bg_msg.active = true;
		bg_title.active = true;
		title.active = true;
		msg.active = true;
		
		// A break inside the touch loop only ends the scan, and the while then exits because
		// _option is set. The key branches break out of the while directly.
		while(_option == -1){
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
				for(var i = 0; i < Input.touchCount; ++i){
					var currentTouch = Input.touches[i];
					if(currentTouch.phase == TouchPhase.Began)
					{
						// button_0 is tested first, so a touch over both buttons yields 0.
						if(button_0.active && button_0.guiTexture.HitTest(currentTouch.position)){
							_option = 0;
							_GameManager.effectManager.playButtonTouch();
							button_0.animation.Play( "button_click");
							break;
						}
						else if(button_1.active && button_1.guiTexture.HitTest(currentTouch.position)){
							_option = 1;
							_GameManager.effectManager.playButtonTouch();
							button_1.animation.Play( "button_click");
							break;
						}
					}
				}					
			}
			
			if(Input.GetKeyDown("n")){
				_option = 0;
				_GameManager.effectManager.playButtonTouch();
				button_0.animation.Play( "button_click");
				break;
			}else if(Input.GetKeyDown("s")){
				_option = 1;
				_GameManager.effectManager.playButtonTouch();
				button_1.animation.Play( "button_click");
				break;
			}
		
			yield return null;
		}
		// The extra half second lets the click animation finish; the box stays visible until
		// confirmOption is called.
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// If this is called before Confirm ends, it returns -1 and still hides the box.
	/// </summary>
	public virtual int confirmOption () {
		Hide();
		return _option;
	}
	
	public virtual IEnumerator Alert (string Title, string Msg) {
		yield return new WaitForSeconds(0.2f);
		_option = -1;
		button_0.active = false;
		button_1.active = false;
		_visible = true;
		
		button_ok.active = true;
		bg_screen.active = true;
		bg_title.active = true;
		bg_msg.active = true;
		title.active = true;
		msg.active = true;
		
		title.guiText.text = Title;
		msg.guiText.text = Msg;
		
		while(_option == -1){
			// Unlike Confirm, the o key is read only off mobile; on Android and iPhone only a
			// touch on ok closes the alert.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
				for(var i = 0; i < Input.touchCount; ++i){
					var currentTouch = Input.touches[i];
					if(currentTouch.phase == TouchPhase.Began && button_ok.active && button_ok.guiTexture.HitTest(currentTouch.position))
					{
						_option = 0;
						_GameManager.effectManager.playButtonTouch();
						button_ok.animation.Play( "button_click");
						break;
					}
				}					
			} else if(Input.GetKeyDown("o")){
				_option = 0;
				_GameManager.effectManager.playButtonTouch();
				button_ok.animation.Play( "button_click");
				break;
			}
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		Hide();
	}
	
	/// <summary>
	/// No input ends this state, and _option is left unchanged; the box stays up until Hide is
	/// called.
	/// </summary>
	public virtual IEnumerator Wait (string _text) {
		yield return new WaitForSeconds(0.2f);
		
		button_ok.active = false;
		button_0.active = false;
		button_1.active = false;
		title.active = false;
		
		bg_title.active = false;
		bg_msg.active = false;
		_visible = true;
		
		bg_screen.active = true;
		msg.active = true;
		msg.guiText.text = _text;
	}
	
	public virtual void alertConnectionError (string site) {
		// The alert is started without being awaited. Language 0 gives Portuguese text, any other
		// value English.
		if(_GameManager.language==0)	StartCoroutine(Alert("Erro!","Erro na conexao com\n"+site)); else StartCoroutine(Alert("Error!",site+"\nconnection error"));
	}
	
	/// <summary>
	/// Resets every child and _visible, but not _option.
	/// </summary>
	public virtual void Hide () { 
		bg_screen.active = false;
		bg_title.active = false;
		bg_msg.active = false;
		title.active = false;
		msg.active = false;
		button_ok.active = false;
		button_0.active = false;
		button_1.active = false;
		_visible = false;
	}
	
	public virtual void Main () {}
}
