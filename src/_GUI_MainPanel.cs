using UnityEngine;

/// <summary>
/// In-race panel with money, distance, a fuel bar, the reserve warning, the pause button and the
/// speed needle.
/// </summary>
public class _GUI_MainPanel : MonoBehaviour
{
	
	// Reference to the GUI Textures
	private GUITexture GUI_panel_bg1;
	private GUITexture GUI_panel_bg2;
	private GUITexture GUI_panel_bg3;
	
	// It holds the initial width of the GUI Texture
	private int GUI_panel_bg2_WIDTH = 0;
	
	private GUIText GUI_txt_Money;
	private GUIText GUI_txt_Distance;
	private GUITexture GUI_Gasoline;
	private GUITexture GUI_Reserva;
	private GUITexture GUI_ButtonPause;
	
	// This is the needle texture. It is passed to the variable using the Unity Editor
	public Texture2D GUI_Needle_Texture;
	
	// This holds the maximum speed
	private float max_speed = 240;
	
	// These variable hold the starting and ending angle for the needle
	private float speed_min_angle = -112;
	private float speed_max_angle = 112;
	
	// this is the rotation pivot
	private Vector2 pivot;
	
	// This holds the height and width of the needle texture once it has been scalled
	private float needle_width;
	private float needle_height;
	

	/// <summary>
	/// Child names must match these strings exactly; a missing child makes the .guiText or
	/// .guiTexture access throw here.
	/// </summary>
	public virtual void Awake () {
		GUI_ButtonPause = transform.FindChild("GUI_ButtonPause").guiTexture; 
	    GUI_panel_bg1 = transform.FindChild("GUI_panel_bg1").guiTexture;
		GUI_panel_bg2 = transform.FindChild("GUI_panel_bg2").guiTexture;
		GUI_panel_bg3 = transform.FindChild("GUI_panel_bg3").guiTexture;
		// Width of one bg2 slice, kept so the background can grow per character later.
		GUI_panel_bg2_WIDTH = (int)GUI_panel_bg2.pixelInset.width;
		
		GUI_txt_Money = transform.FindChild("GUI_txt_Money").guiText;
		GUI_txt_Distance = transform.FindChild("GUI_txt_Distance").guiText;
		GUI_Gasoline = transform.FindChild("GUI_Gasoline").guiTexture;
		GUI_Reserva = transform.FindChild("GUI_Reserva").guiTexture;
		
		_GameManager.GUI_MainPanel = gameObject;
		
		// The pause button is hidden on desktop, where the p key pauses instead.
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && GUI_ButtonPause != null) GUI_ButtonPause.transform.gameObject.SetActive(false);
		
		// find the origin of the pivot point
		pivot = new Vector2(Screen.width - 77*_GameManager.GUI_SCALE, 38*_GameManager.GUI_SCALE);

		// find the scaled height and width of the needle
		needle_width = GUI_Needle_Texture.width*_GameManager.GUI_SCALE;
		needle_height = GUI_Needle_Texture.height*_GameManager.GUI_SCALE;

	}
	
	public virtual void Update () {
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
			if(GUI_ButtonPause != null && GUI_ButtonPause.enabled)
			for(var i = 0; i < Input.touchCount; ++i){
				var currentTouch = Input.touches[i];
				if(currentTouch.phase == TouchPhase.Began)
				{
					if(GUI_ButtonPause != null && GUI_ButtonPause.HitTest(currentTouch.position)) _GameManager.Pause();
				}
			}
		}
		else if(Input.GetKeyDown("p")) _GameManager.Pause();
		
		// Both texts are rounded to whole numbers, so their lengths set the background width
		// below.
		if(GUI_txt_Distance!=null)GUI_txt_Distance.text = _GameManager.currentLevelDistance.ToString("f0");
		if(GUI_txt_Money!=null)GUI_txt_Money.text = string.Empty + _GameManager.currentLevelMoney.ToString("f0");
		
		if(_GameManager.GASOLINE>=0){
			// Fuel bar height is fuel times GUI_SCALE; at 20 fuel and scale 2 the bar is 40
			// pixels. Negative fuel leaves the last height in place.
			var height = _GameManager.GASOLINE*_GameManager.GUI_SCALE;
			var rect = GUI_Gasoline.pixelInset;
			rect.height = height;
			GUI_Gasoline.pixelInset = rect;	
		}
		
		if(GUI_panel_bg1 != null && GUI_panel_bg2 != null && GUI_panel_bg3 != null){
		
		// ajeita o tamanho do background conforme o tamanho do texto
		if(GUI_txt_Distance.text.Length>=GUI_txt_Money.text.Length){
			float width = GUI_panel_bg2_WIDTH * GUI_txt_Distance.text.Length;
			Rect rect = GUI_panel_bg2.pixelInset; rect.width = width;	
			GUI_panel_bg2.pixelInset = rect;
		}else{
			float width = GUI_panel_bg2_WIDTH * GUI_txt_Money.text.Length;
			Rect rect = GUI_panel_bg2.pixelInset; rect.width = width;	
			GUI_panel_bg2.pixelInset = rect;
		}
		
		// bg2 is moved so its right edge meets bg3's left edge, then bg1 is placed left of bg2, so
		// the panel grows toward the left.
		Rect position = GUI_panel_bg2.pixelInset; position.x = GUI_panel_bg3.pixelInset.x-GUI_panel_bg2.pixelInset.width;
		GUI_panel_bg2.pixelInset = position;
		
		Rect position2 = GUI_panel_bg1.pixelInset; position2.x = GUI_panel_bg2.pixelInset.x-GUI_panel_bg1.pixelInset.width;
		GUI_panel_bg1.pixelInset = position2;
		}
		
		// se gasolina estiver na reserva
		if(GUI_Reserva!=null)
		if(_GameManager.GASOLINE>4) {
			if(GUI_Reserva.gameObject.active == true)
			GUI_Reserva.gameObject.SetActiveRecursively(false);
		}else{
			if(!GUI_Reserva.gameObject.active)
			GUI_Reserva.gameObject.SetActiveRecursively(true);
		}
	}
	
	public virtual void OnGUI () {
		
		// calculate the angle for the needle
		 var rot_percent = (_GameManager.CAR_CURRENT_SPEED*100/max_speed);
	     float angle = Mathf.Lerp (speed_min_angle, speed_max_angle, rot_percent);

		 // The rotation applies to everything drawn after it in this OnGUI call.
		 GUIUtility.RotateAroundPivot (angle, pivot);

		// The needle is drawn only when the game over, shop and achievements windows all exist and
		// are inactive.
		if(_GameManager.GUI_Window_GameOver!=null && !_GameManager.GUI_Window_GameOver.active && _GameManager.GUI_Window_SHOP!=null && !_GameManager.GUI_Window_SHOP.active && _GameManager.GUI_Window_Achievements!=null && !_GameManager.GUI_Window_Achievements.active)
		 GUI.DrawTexture (new Rect (pivot.x-needle_width/2, pivot.y-(needle_height-11*_GameManager.GUI_SCALE), needle_width, needle_height), GUI_Needle_Texture);
 	}
	
 	public virtual void Main () {}
}
