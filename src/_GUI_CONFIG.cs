/*
 * Runs a settings window with four tappable options and a close button. Awake registers the window
 * in _GameManager, hides it and caches its child GUI elements. OnEnable hides whichever other
 * window was showing, remembers it in thisParent and fills in the localized labels; OnDisable
 * shows that window again. While no message box is visible, Update turns touches on mobile, or
 * keys on other platforms, into option or Close coroutines. The options open the leaderboard, open
 * the website after a connectivity check, or reset saved progress after a confirmation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _GUI_CONFIG : MonoBehaviour
{
	/// <summary>
	/// Set by checkConnection and read by option 3 right after that coroutine finishes.
	/// </summary>
	private bool CONNECTION;
	/// <summary>
	/// Window that checkParent hid when this one opened; OnDisable reactivates it.
	/// </summary>
	private GameObject thisParent;
	private GUITexture button_close;
	private GUIText appVersion;
	private GUITexture item1_touch;
	private GUIText item1_name;
	private GUIText item1_desc;
	private GUITexture item2_touch;
	private GUIText item2_name;
	private GUIText item2_desc;
	private GUITexture item2_fb_button;
	private GUIText item2_fb_btext;
	private GUITexture item3_touch;
	private GUIText item3_name;
	private GUIText item3_desc;
	private GUITexture item4_touch;
	private GUIText item4_name;
	private GUIText item4_desc;
	
	public virtual void Awake ()
	{
		// Registering before deactivating lets other windows find and activate this one, which
		// starts hidden along with all its children.
		_GameManager.GUI_Window_CONFIG = gameObject;
		gameObject.SetActiveRecursively(false);
		// These paths must match the child hierarchy; a missing child makes FindChild return null
		// and the property access then throws.
		button_close= transform.FindChild("button_close").guiTexture as GUITexture;
		
		item1_touch = transform.FindChild("ITEM_1/item_touch").guiTexture as GUITexture;
		item1_name = transform.FindChild("ITEM_1/item_name").guiText as GUIText;
		item1_desc = transform.FindChild("ITEM_1/item_desc").guiText as GUIText;
		
		item2_touch= transform.FindChild("ITEM_2/item_touch").guiTexture as GUITexture;
		item2_name = transform.FindChild("ITEM_2/item_name").guiText as GUIText;
		item2_desc = transform.FindChild("ITEM_2/item_desc").guiText as GUIText;
		item2_fb_button= transform.FindChild("ITEM_2/item_fb_button").guiTexture as GUITexture;
		item2_fb_btext = transform.FindChild("ITEM_2/item_fb_btext").guiText as GUIText;
		
		item3_touch = transform.FindChild("ITEM_3/item_touch").guiTexture as GUITexture;
		item3_name = transform.FindChild("ITEM_3/item_name").guiText as GUIText;
		item3_desc = transform.FindChild("ITEM_3/item_desc").guiText as GUIText;
		
		item4_touch = transform.FindChild("ITEM_4/item_touch").guiTexture as GUITexture;
		item4_name = transform.FindChild("ITEM_4/item_name").guiText as GUIText;
		item4_desc = transform.FindChild("ITEM_4/item_desc").guiText as GUIText;
	}

	public virtual void OnEnable ()
	{
		// Hides the calling window before this one fills in its labels.
		checkParent();
		item1_name.text = "GAMECENTER";
		// The first argument is the Portuguese text and the second the English one; _GameManager
		// picks one by the current language.
		item1_desc.text = _GameManager.translate("Veja sua classificação e também\nsuas conquistas","Achievements and Leaderboard");
		item2_name.text = _GameManager.translate("CONVIDAR","INVITE");
		item2_desc.text = _GameManager.translate("Convide os seus amigos do\nfacebook para jogar BUSTED","Invite your facebook friends\nto play BUSTED");
		item3_name.text = "CONTOSO GAMES";
		item3_desc.text = _GameManager.translate("Visite o site obtenha suporte e descubra\nos novos lançamentos","Visit us for support and new updates");
		item4_name.text = "RESET";
		item4_desc.text = _GameManager.translate("Reseta o Game Center e todo o jogo\nsalvo (menos o dinheiro virtual)","Reset all saved data and Game Center\n(keeps game money)");
		appVersion = transform.FindChild("_appVersion").guiText;
		appVersion.text = "Contoso Games Busted HD v"+_GameManager.VERSION;
	}

	public virtual void OnDisable ()
	{
		// Leaves the close button at a half-transparent grey tint.
		if(button_close != null) button_close.color = new Color(0.5f,0.5f,0.5f,0.5f);//alfa
		if(thisParent != null) thisParent.SetActiveRecursively(true);
	}
	
	public virtual void Update ()
	{

		// Input is ignored while a message box is showing, so a tap on the reset confirmation
		// dialog does not also trigger an option underneath it.
		if(!_GameManager.MsgBox._visible){
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){//Android ou iOS
				//Código iOS ou Android
				//Toque de tela
				for(int i = 0; i < Input.touchCount; i++){
					Touch touch = Input.touches[i];
					if(touch.phase == TouchPhase.Began){
						if(button_close.enabled && button_close.HitTest(touch.position)){ StartCoroutine(Close());}
						if(item1_touch.enabled && item1_touch.HitTest(touch.position)){ StartCoroutine(option(1));}
						if(item2_touch.enabled && item2_touch.HitTest(touch.position)){ StartCoroutine(option(2));}
						if(item2_fb_button.enabled && item2_fb_button.HitTest(touch.position)){ StartCoroutine(option(5));}
						if(item3_touch.enabled && item3_touch.HitTest(touch.position)){ StartCoroutine(option(3));}
						if(item4_touch.enabled && item4_touch.HitTest(touch.position)){ StartCoroutine(option(4));}
					}
				}
			}else{//PC (teclado)
				// Keys q, a, b, c and d map to close and options 1 to 4.
				if(Input.GetKeyDown("q")) StartCoroutine(Close());
				if(Input.GetKeyDown("a")) StartCoroutine(option(1));
				if(Input.GetKeyDown("b")) StartCoroutine(option(2));
				if(Input.GetKeyDown("c")) StartCoroutine(option(3));
				if(Input.GetKeyDown("d")) StartCoroutine(option(4));
			}
		}
	}
	
	/// <summary>
	/// Each branch flashes its touch overlay at alpha 0.35 for 0.2 seconds, then makes it fully
	/// transparent before doing its action.
	/// </summary>
	public virtual IEnumerator option (int item)
	{
		if(item == 1){
			Color c = item1_touch.color;
			c.a = 0.35f; item1_touch.color = c;//alfa
			yield return new WaitForSeconds(0.2f);
			c = item1_touch.color;
			c.a = 0.0f; item1_touch.color = c;//alfa
			//Abre logo aqui
			_GameManager.GAMECENTER.Leaderboard();
		}
		if(item == 2){
			Color c = item2_touch.color;
			c.a = 0.35f; item2_touch.color = c;//alfa
			yield return new WaitForSeconds(0.2f);
			c = item2_touch.color;
			c.a = 0.0f; item2_touch.color = c;//alfa
			yield return new WaitForSeconds(5);
		}
		if(item == 3){
			Color c = item3_touch.color;
			c.a = 0.35f; item3_touch.color = c;//alfa
			yield return new WaitForSeconds(0.2f);
			c = item3_touch.color;
			c.a = 0.0f; item3_touch.color = c;//alfa
			// Yielding on the nested coroutine waits for the request to finish, so CONNECTION
			// holds this check's result.
			yield return StartCoroutine(checkConnection("http://www.contosogames.example"));
			if(CONNECTION){
				Application.OpenURL("http://www.contosogames.example");
			}else{
				_GameManager.MsgBox.alertConnectionError("Contoso Games");
			}
		}
		
		if(item == 4){
			Color c = item4_touch.color;
			c.a = 0.35f; item4_touch.color = c;//alfa
			yield return new WaitForSeconds(0.2f);
			c = item4_touch.color;
			c.a = 0.0f; item4_touch.color = c;//alfa
			// Language 0 gets the Portuguese dialog. Confirm is yielded so the answer exists
			// before confirmOption is read; only an answer of 1 resets.
			if(_GameManager.language == 0) yield return StartCoroutine(_GameManager.MsgBox.Confirm("Resetar?", "Resetar o Game Center e todo o jogo\nsalvo? (menos o dinheiro virtual)", "Sim", "Não"));
			else yield return StartCoroutine(_GameManager.MsgBox.Confirm("Reset?", "Reset all saved data and Game Center?\n(keeps game money)", "Yes", "No"));
			if(_GameManager.MsgBox.confirmOption() == 1) resetData();
		}
	}

	/// <summary>
	/// Resets progress, upgrade limits and car choices to their defaults, then saves, resets the
	/// leaderboard data and shows an alert. Money is kept, except that a negative balance is raised
	/// to 0: -20 becomes 0, while 350 stays 350.
	/// </summary>
	public virtual void resetData ()
	{
		if(_GameManager.gameMONEY < 0){ _GameManager.gameMONEY = 0; }
		
		_GameManager.GAMEPLAY_COUNT = 0;
		_GameManager.TUTORIAL = true;
		_GameManager.SCORE_MULTIPLIER = 1;
		_GameManager.currentLevelDistance = 0;
		_GameManager.gameHighDistance = 0;
		_GameManager.gameHighMoney = 0;
		_GameManager.gameHighScore = 0;
		
		_GameManager.X2_TIME_MAX = 10;
		_GameManager.NITRO_TIME_MAX = 10;
		_GameManager.MAGNET_TIME_MAX = 10;
		_GameManager.GASOLINE_MAX = 15;
		_GameManager.NITRO_TIMES = 0;
		_GameManager.REPAIR_TIMES = 0;
		_GameManager.X5_MULTIPLIER = 1;
		_GameManager.CASH_DOUBLER = 1;
		_GameManager.MOSTWANTED = 5;
		
		_GameManager.CAR_NAME = "EVIL_XLi";
		_GameManager.CAR_COLOR = "green";
		_GameManager.CAR1_COLOR = "green";
		_GameManager.CAR2_COLOR = "redWhite";
		_GameManager.CAR3_COLOR = "white";
		
		// Saving right away makes the defaults persist even if the app closes now.
		_GameManager.SaveGame();//Salva
		_GameManager.GAMECENTER.reset();//Reset Gamecenter
		if(_GameManager.language == 0) StartCoroutine(_GameManager.MsgBox.Alert("Reset","O jogo foi resetado!"));
		else StartCoroutine(_GameManager.MsgBox.Alert("Reset","The game was reset!"));
	}

	/// <summary>
	/// Checks the four windows in a fixed order and hides each active one, but thisParent keeps
	/// only the last match. With Paused and HOME both active, both are hidden and only HOME comes
	/// back on close.
	/// </summary>
	public virtual void checkParent ()
	{
		if(_GameManager.GUI_Window_GameOver != null && _GameManager.GUI_Window_GameOver.active){
			thisParent = _GameManager.GUI_Window_GameOver;
			_GameManager.GUI_Window_GameOver.SetActiveRecursively(false);
		}
		if(_GameManager.GUI_Window_Paused != null && _GameManager.GUI_Window_Paused.active){
			thisParent = _GameManager.GUI_Window_Paused;
			_GameManager.GUI_Window_Paused.SetActiveRecursively(false);
		}
		if(_GameManager.GUI_Window_HOME != null && _GameManager.GUI_Window_HOME.active){
			thisParent = _GameManager.GUI_Window_HOME;
			_GameManager.GUI_Window_HOME.SetActiveRecursively(false);
		}
		if(_GameManager.GUI_Window_CARSHOP != null && _GameManager.GUI_Window_CARSHOP.active){
			thisParent = _GameManager.GUI_Window_CARSHOP;
			_GameManager.GUI_Window_CARSHOP.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Saves, plays the click sound and animation, and waits 0.5 seconds so the animation is seen.
	/// Deactivating then triggers OnDisable, which restores the parent window.
	/// </summary>
	public virtual IEnumerator Close ()
	{
		_GameManager.SaveGame();//Salva
		_GameManager.effectManager.playButtonTouch();
		button_close.animation.Play("button_click");
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Any request error counts as no connection; the response body is not inspected.
	/// </summary>
	public virtual IEnumerator checkConnection (string url)
	{
		WWW www = new WWW(url);
		yield return www;
        if(www.error != null) CONNECTION = false;
        else CONNECTION = true;
	}
	public virtual void Main (){}
}
