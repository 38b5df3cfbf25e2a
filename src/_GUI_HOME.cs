/*
 * Runs the home menu: Start requests an interstitial and a banner ad, fades in, plays a window
 * effect and starts music; Update then routes touches or keys to quit, shop, config or play.
 * Touches are ignored while the shared message box is visible, but keys are not. toShop and play
 * share one latch, so only the first request runs until OnDisable clears it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Home menu screen. Touch input is read only on Android and iPhone; keys s, c and p (or the Joy1 O
/// button) work on every platform.
/// </summary>
public class _GUI_HOME : MonoBehaviour
{
  
	public GUITexture GUI_button_Exit; 
	public GUITexture GUI_button_Shop; 
	public GUITexture GUI_button_Play; 
	/// <summary>
	/// Set by the first toShop or play call and cleared only in OnDisable, so repeated presses
	/// cannot stack animations or scene loads.
	/// </summary>
	private bool _buttonPressed;
	private GUIText appVersion;
	
	public virtual void Awake () {
		_GameManager.GUI_Window_HOME = gameObject;
		appVersion = transform.FindChild("_appVersion").guiText;
		
		// Language 0 gets the Portuguese credit line; any other value gets the English one.
		if(_GameManager.language==0) appVersion.text = "Busted v"+_GameManager.VERSION+"\nCriado por Jane Doe\nSample Studio"; else
		appVersion.text = "Busted v"+_GameManager.VERSION+"\nCreated by Jane Doe\nSample Studio";
	}
	
	public virtual void OnDisable () {
		_buttonPressed = false;
	}
	
	public virtual void OnEnable () {
	}
	
	public virtual void Start () {
		if(_GameManager.chartboostManager!=null) _GameManager.chartboostManager.showInterstitial();
		if(_GameManager.AdBox!=null) _GameManager.AdBox.StartCoroutine(_GameManager.AdBox.Show());
		StartCoroutine(_GameManager.fadeManager.FadeIn());
		StartCoroutine(_GameManager.effectManager.playWindowShow());
		if(_GameManager.musicManager!=null) _GameManager.musicManager.Play();
	}
	
	public virtual void Update () {
		if(!_GameManager.MsgBox._visible)
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
				// Touches are handled only while all three buttons exist and are enabled. A touch
				// over overlapping buttons acts on each one it hits.
				if(GUI_button_Exit != null && GUI_button_Exit.enabled
					&& GUI_button_Shop != null && GUI_button_Shop.enabled
					&& GUI_button_Play != null && GUI_button_Play.enabled
					){
					for(var i = 0; i < Input.touchCount; ++i){
						var currentTouch = Input.touches[i];
						if(currentTouch.phase == TouchPhase.Began)
						{
							// Quits at once, with no click animation or delay.
							if(GUI_button_Exit.guiTexture.HitTest(currentTouch.position)) Application.Quit();
							
							if(GUI_button_Shop.guiTexture.HitTest(currentTouch.position)) StartCoroutine(toShop());
							if(GUI_button_Play.guiTexture.HitTest(currentTouch.position)) StartCoroutine(play());
						}
					}	
				}
			}
		
		// Opens the config window directly, without checking the _buttonPressed latch.
		if(Input.GetKeyDown("c")){
			_GameManager.GUI_Window_CONFIG.SetActiveRecursively(true);
		}
		
		if(Input.GetKeyDown("s")){StartCoroutine(toShop());}
		
		if(Input.GetKeyDown("p")||Input.GetButtonDown("Joy1 O")) StartCoroutine(play());
	}
	
	public virtual void facebook_Check () {
	}
	
	public virtual IEnumerator toShop () {
		if(!_buttonPressed){
			_buttonPressed = true;
			_GameManager.effectManager.playButtonTouch();
			GUI_button_Shop.animation.Play("button_click");
			// The half-second wait lets the click animation play before the shop window opens; the
			// home window is not hidden.
			yield return new WaitForSeconds(0.5f);
			_GameManager.GUI_Window_SHOP.SetActiveRecursively(true);
		}
	}
	
	public virtual IEnumerator play () {
		if(!_buttonPressed){
			_buttonPressed = true;
			_GameManager.effectManager.playButtonTouch();
			GUI_button_Play.animation.Play("button_click");
			
			// The load comes about 1.5 s after the press: 0.5 s for the click animation, then 1 s
			// for the fade-out.
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(_GameManager.fadeManager.FadeOut());
			yield return new WaitForSeconds(1);
			Application.LoadLevel("_carshop");
		}
	}
	
	public virtual void Main () {}
}
