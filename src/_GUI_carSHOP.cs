/*
 * Runs the car selection screen, where the player steps between three cars, recolours the selected
 * one from an eight-swatch palette, buys locked cars with coins, or leaves for the shop,
 * achievements, home or a game. Update turns touches, keys and the joystick pad into coroutine
 * starts and into calls to chooseLeft or chooseRight, which change _GameManager.CAR_NAME and call
 * checkSelectedCar. checkSelectedCar loads the car's palette names and saved colour, sets price
 * and multiplier, starts checkAvailability to toggle the buy and play buttons, and starts
 * pointCamera to glide the camera to the car. Most state lives in static _GameManager fields, and
 * _buttonPressed is a latch that blocks new navigation while a transition runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _GUI_carSHOP : MonoBehaviour
{
	/// <summary>
	/// Only the camera's z is read and moved; the selection logic expects it to rest exactly at 0,
	/// 9 or 18, one value per car.
	/// </summary>
	public Transform _CAMERA;
	/// <summary>
	/// Scene models whose materials show the cars' current colours; Awake and changeColor repaint
	/// the first three.
	/// </summary>
	public Transform _car1;
	public Transform _car2;
	public Transform _car3;
	public Transform _car4;
	public Transform _car5;
	GUIText txt_CAR_NAME;
	GUIText txt_CAR_MULTIPLIER;
	GUIText txt_CAR_NAME_shadow;
	GUIText txt_CAR_MULTIPLIER_shadow;
	/// <summary>
	/// Latch that navigation coroutines set so a second tap cannot start another transition; only
	/// closeColors, OnEnable and OnDisable clear it, so car switching stays blocked while the
	/// palette is open.
	/// </summary>
	bool _buttonPressed;
	Touch currentTouch;
	/// <summary>
	/// touch_began_x and touch_moved_x hold horizontal screen positions for the 60-pixel swipe test
	/// in Update.
	/// </summary>
	float touch_began_x;
	float touch_moved_x;
	/// <summary>
	/// Set to 1 when a touch begins and back to 0 once a swipe fires, so one continuous drag
	/// changes the car at most once.
	/// </summary>
	int touching;
	GUITexture button_Home;
	GUITexture button_Achievements;
	GUITexture GUI_button_Paint;
	GUITexture GUI_button_Shop;
	GUITexture GUI_button_Play;
	Transform COLORS;
	GUITexture COLORS_bClose;
	GameObject button_Buy;
	GUIText button_Buy_price;
	GUITexture color1;
	GUITexture color2;
	GUITexture color3;
	GUITexture color4;
	GUITexture color5;
	GUITexture color6;
	GUITexture color7;
	GUITexture color8;
	/// <summary>
	/// Material suffixes for the eight palette slots; checkSelectedCar rewrites them per car, and
	/// changeColor and loadGUICarColors read them by slot number.
	/// </summary>
	string color1_name;
	string color2_name;
	string color3_name;
	string color4_name;
	string color5_name;
	string color6_name;
	string color7_name;
	string color8_name;
	/// <summary>
	/// True only while the selected car is unlocked; the touch handler requires it before starting
	/// play.
	/// </summary>
	bool _PLAY;
	/// <summary>
	/// Set by checkSelectedCar: 0 and 1 for the first car, 16000 and 2 for the second, 25000 and 3
	/// for the third.
	/// </summary>
	int _price;
	int _multiplier;
	/// <summary>
	/// Registers this window with _GameManager, caches child GUI elements by hierarchy path, hides
	/// the palette and paints the three models with their saved colours. Each FindChild path must
	/// exist in the hierarchy, since a null result makes the following property access throw. Unity
	/// runs Awake before OnEnable, so these references are ready when OnEnable calls
	/// checkSelectedCar.
	/// </summary>
	public virtual void Awake()
	{
		_GameManager.GUI_Window_CARSHOP = gameObject;
		button_Home = transform.FindChild("buttonsLeft/button_Home").guiTexture;
		button_Achievements = transform.FindChild("buttonsLeft/button_Achievements").guiTexture;
		GUI_button_Paint = transform.FindChild("buttonsDown/button_paint").guiTexture;
		GUI_button_Shop = transform.FindChild("buttonsDown/button_shop").guiTexture;
		GUI_button_Play = transform.FindChild("buttonsDown/button_play").guiTexture;
		COLORS = transform.FindChild("COLORS").transform;
		COLORS_bClose = transform.FindChild("COLORS/button_close").guiTexture;
		color1 = transform.FindChild("COLORS/color1").guiTexture;
		color2 = transform.FindChild("COLORS/color2").guiTexture;
		color3 = transform.FindChild("COLORS/color3").guiTexture;
		color4 = transform.FindChild("COLORS/color4").guiTexture;
		color5 = transform.FindChild("COLORS/color5").guiTexture;
		color6 = transform.FindChild("COLORS/color6").guiTexture;
		color7 = transform.FindChild("COLORS/color7").guiTexture;
		color8 = transform.FindChild("COLORS/color8").guiTexture;
		txt_CAR_NAME = transform.FindChild("txt_CAR_NAME").guiText;
		txt_CAR_MULTIPLIER = transform.FindChild("txt_CAR_MULTIPLIER").guiText;
		txt_CAR_NAME_shadow = transform.FindChild("txt_CAR_NAME_shadow").guiText;
		txt_CAR_MULTIPLIER_shadow = transform.FindChild("txt_CAR_MULTIPLIER_shadow").guiText;
		button_Buy = transform.FindChild("button_buy").gameObject;
		button_Buy_price = transform.FindChild("button_buy/price").guiText;
		COLORS.gameObject.SetActiveRecursively(false);
		_buttonPressed = false;
		// The path is "Player/Materials/PLAYER_CAR_" + car name + "_" + colour; changeColor builds
		// the same pattern, so material assets must be named to match.
		_car1.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR1_NAME + "_" + _GameManager.CAR1_COLOR) as Material;
		_car2.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR2_NAME + "_" + _GameManager.CAR2_COLOR) as Material;
		_car3.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR3_NAME + "_" + _GameManager.CAR3_COLOR) as Material;
	}
	/// <summary>
	/// Clears the latch so the window is not left locked if it is hidden mid-transition.
	/// </summary>
	public virtual void OnDisable()
	{
		_buttonPressed = false;
	}
	/// <summary>
	/// Each time the window becomes visible, it closes the palette, clears the latch and re-runs
	/// checkSelectedCar to refresh price, buttons and camera target from the current _GameManager
	/// state.
	/// </summary>
	public virtual void OnEnable()
	{
		COLORS.gameObject.SetActiveRecursively(false);
		_buttonPressed = false;
		checkSelectedCar();
		_GameManager.TopMoney.Show();
	}
	/// <summary>
	/// Fades the scene in and sets the music to half volume.
	/// </summary>
	public virtual void Start()
	{
		StartCoroutine(_GameManager.fadeManager.FadeIn());
		_GameManager.musicManager.SetVolume(0.5f);
	}
	/// <summary>
	/// Polls input every frame. The message-box check wraps only the touch block; the keyboard and
	/// joystick handling below runs whether or not the box is visible.
	/// </summary>
	public virtual void Update()
	{
		if(!_GameManager.MsgBox._visible)
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			{
				int count = Input.touchCount;
				for (int a = 0; a < count; a++)
				{
					// Each touch is handled on its own, so two fingers beginning on different
					// buttons can start two coroutines in one frame.
					currentTouch = Input.touches[a];
					if(currentTouch.phase == TouchPhase.Began)
					{
						touch_began_x = currentTouch.position.x;
						touching = 1;
						// The palette block below is a separate if, but showColors activates the
						// palette only after its 0.2 s wait, so the same touch cannot also hit a
						// swatch.
						if(!COLORS.gameObject.active)
						{
							if(GUI_button_Paint.HitTest(currentTouch.position))
							{
								StartCoroutine(showColors());
							}
							if(GUI_button_Shop.HitTest(currentTouch.position))
							{
								StartCoroutine(toShop());
							}
							if(GUI_button_Play.HitTest(currentTouch.position) && _PLAY)
							{
								StartCoroutine(play());
							}
						}
						if(COLORS.gameObject.active)
						{
							if(COLORS_bClose.HitTest(currentTouch.position))
							{
								StartCoroutine(closeColors());
							}
							// A swatch is tappable only while loadGUICarColors has marked it
							// active.
							if(color1.active && color1.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(1));
							}
							if(color2.active && color2.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(2));
							}
							if(color3.active && color3.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(3));
							}
							if(color4.active && color4.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(4));
							}
							if(color5.active && color5.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(5));
							}
							if(color6.active && color6.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(6));
							}
							if(color7.active && color7.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(7));
							}
							if(color8.active && color8.HitTest(currentTouch.position))
							{
								StartCoroutine(changeColor(8));
							}
						}
						if(button_Home != null && button_Home.HitTest(currentTouch.position))
						{
							StartCoroutine(toHome());
						}
						if(button_Achievements != null && button_Achievements.HitTest(currentTouch.position))
						{
							StartCoroutine(toAchievements());
						}
						// The buy button's GameObject is active only while checkAvailability is
						// showing a locked car.
						if(button_Buy.active && button_Buy.guiTexture.HitTest(currentTouch.position))
						{
							StartCoroutine(buyCAR());
						}
					}
					// Swipe test with a 60-pixel threshold: a touch beginning at x=100 and moving
					// to x=170 gives 100+60<170, so chooseLeft runs; moving to x=30 gives
					// 100-60>30, so chooseRight runs. A rightward swipe therefore calls
					// chooseLeft.
					if(currentTouch.phase == TouchPhase.Moved)
					{
						touch_moved_x = currentTouch.position.x;
						if(touching == 1)
						{
							if(touch_began_x + 60 < touch_moved_x)
							{
								touching = 0;
								chooseLeft();
							}
							if(touch_began_x - 60 > touch_moved_x)
							{
								touching = 0;
								chooseRight();
							}
						}
					}
				}
			}
		}
		// Keyboard shortcuts mirror the touch buttons: c, s, p, h, a and b on the main view, and q
		// and 1 to 8 while the palette is open.
		if(!COLORS.gameObject.active)
		{
			if(Input.GetKeyDown("c"))
			{
				StartCoroutine(showColors());
			}
			if(Input.GetKeyDown("s"))
			{
				StartCoroutine(toShop());
			}
			if(Input.GetKeyDown("p"))
			{
				StartCoroutine(play());
			}
			if(Input.GetKeyDown("h"))
			{
				StartCoroutine(toHome());
			}
			if(Input.GetKeyDown("a"))
			{
				StartCoroutine(toAchievements());
			}
			if(Input.GetKeyDown("b") && button_Buy.active)
			{
				StartCoroutine(buyCAR());
			}
		}
		if(COLORS.gameObject.active)
		{
			if(Input.GetKeyDown("q"))
			{
				StartCoroutine(closeColors());
			}
			if(color1.active && Input.GetKeyDown("1"))
			{
				StartCoroutine(changeColor(1));
			}
			if(color2.active && Input.GetKeyDown("2"))
			{
				StartCoroutine(changeColor(2));
			}
			if(color3.active && Input.GetKeyDown("3"))
			{
				StartCoroutine(changeColor(3));
			}
			if(color4.active && Input.GetKeyDown("4"))
			{
				StartCoroutine(changeColor(4));
			}
			if(color5.active && Input.GetKeyDown("5"))
			{
				StartCoroutine(changeColor(5));
			}
			if(color6.active && Input.GetKeyDown("6"))
			{
				StartCoroutine(changeColor(6));
			}
			if(color7.active && Input.GetKeyDown("7"))
			{
				StartCoroutine(changeColor(7));
			}
			if(color8.active && Input.GetKeyDown("8"))
			{
				StartCoroutine(changeColor(8));
			}
		}
		// The d-pad steps through the cars with no palette or message-box check here; chooseLeft
		// and chooseRight apply their own guards.
		if(Input.GetButtonDown("Joy1 DPad Right"))
		{
			chooseRight();
		}
		if(Input.GetButtonDown("Joy1 DPad Left"))
		{
			chooseLeft();
		}
	}
	/// <summary>
	/// Moves the camera to the colour view, plays the click, and after 0.2 s activates the swatches
	/// and loads their textures for the current car. It leaves _buttonPressed set, so the other
	/// controls stay blocked until closeColors releases them.
	/// </summary>
	public virtual IEnumerator showColors()
	{
		if(!_buttonPressed)
		{
			_buttonPressed = true;
			Camera.main.animation.CrossFade("carshop_cameraColor", 0.4f);
			_GameManager.effectManager.playButtonTouch();
			GUI_button_Paint.animation.Play("button_click");
			yield return new WaitForSeconds(0.2f);
			COLORS.gameObject.SetActiveRecursively(true);
			loadGUICarColors();
		}
	}
	/// <summary>
	/// Reverses showColors: the latch is cleared after 0.2 s, and the palette stays active for
	/// another 0.6 s so the "colors_out" animation can finish before it is deactivated.
	/// </summary>
	public virtual IEnumerator closeColors()
	{
		Camera.main.animation.CrossFade("carshop_camera_in", 0.4f);
		_GameManager.effectManager.playButtonTouch();
		COLORS_bClose.animation.Play("button_click");
		yield return new WaitForSeconds(0.2f);
		_buttonPressed = false;
		COLORS.animation.Play("colors_out");
		yield return new WaitForSeconds(0.6f);
		COLORS.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Steps the selection from the third car to the second, or from the second to the first; on
	/// the first car it changes nothing. It is ignored while the latch is set or while the camera z
	/// is not exactly 0, 9 or 18, that is, while pointCamera is still gliding.
	/// </summary>
	public virtual void chooseRight()
	{
		if(!_buttonPressed)
		{
			if(_CAMERA.transform.position.z != 0)
			{
				if(_CAMERA.transform.position.z != 9)
				{
					if(_CAMERA.transform.position.z != 18)
					{
						return;
					}
				}
			}
			// The else is needed: without it, moving from car 3 to car 2 would also match the
			// second test and carry on to car 1.
			if(_GameManager.CAR_NAME == _GameManager.CAR3_NAME)
			{
				_GameManager.CAR_NAME = _GameManager.CAR2_NAME;
				checkSelectedCar();
			}
			else
			{
				if(_GameManager.CAR_NAME == _GameManager.CAR2_NAME)
				{
					_GameManager.CAR_NAME = _GameManager.CAR1_NAME;
					checkSelectedCar();
				}
			}
			// Keeps the swatches in step with the newly selected car's colour names.
			if(COLORS.gameObject.active)
			{
				loadGUICarColors();
			}
		}
	}
	/// <summary>
	/// Mirror of chooseRight: steps from the first car to the second, or from the second to the
	/// third, and stops at the third.
	/// </summary>
	public virtual void chooseLeft()
	{
		if(!_buttonPressed)
		{
			if(_CAMERA.transform.position.z != 0)
			{
				if(_CAMERA.transform.position.z != 9)
				{
					if(_CAMERA.transform.position.z != 18)
					{
						return;
					}
				}
			}
			if(_GameManager.CAR_NAME == _GameManager.CAR1_NAME)
			{
				_GameManager.CAR_NAME = _GameManager.CAR2_NAME;
				checkSelectedCar();
			}
			else
			{
				if(_GameManager.CAR_NAME == _GameManager.CAR2_NAME)
				{
					_GameManager.CAR_NAME = _GameManager.CAR3_NAME;
					checkSelectedCar();
				}
			}
			if(COLORS.gameObject.active)
			{
				loadGUICarColors();
			}
		}
	}
	/// <summary>
	/// Glides the camera's z to the selected car's slot (0, 9 or 18, or 0 if no name matches), then
	/// updates the name labels. Each frame it lerps toward a target overshot by 0.2 so the loop can
	/// pass the slot, then snaps exactly onto it, which the z checks in chooseLeft and chooseRight
	/// rely on. From 0 toward 9 with a 0.016 s frame, t is about 0.112, so the first step lands
	/// near 1.03.
	/// </summary>
	public virtual IEnumerator pointCamera()
	{
		float _targetZ = 0;
		if(_GameManager.CAR_NAME == _GameManager.CAR1_NAME)
		{
			_targetZ = 0;
		}
		if(_GameManager.CAR_NAME == _GameManager.CAR2_NAME)
		{
			_targetZ = 9;
		}
		if(_GameManager.CAR_NAME == _GameManager.CAR3_NAME)
		{
			_targetZ = 18;
		}
		if(_CAMERA.transform.position.z < _targetZ)
		{
			while(_CAMERA.transform.position.z < _targetZ)
			{
				float stepZ = Mathf.Lerp(_CAMERA.transform.position.z, (_targetZ + 0.2f), 7 * Time.deltaTime);
				var stepPosition = _CAMERA.transform.position;
				stepPosition.z = stepZ;
				_CAMERA.transform.position = stepPosition;
				yield return null;
			}
			var finalPosition = _CAMERA.transform.position;
			finalPosition.z = _targetZ;
			_CAMERA.transform.position = finalPosition;
		}
		if(_CAMERA.transform.position.z > _targetZ)
		{
			while(_CAMERA.transform.position.z > _targetZ)
			{
				float stepZ = Mathf.Lerp(_CAMERA.transform.position.z, (_targetZ - 0.2f), 7 * Time.deltaTime);
				var stepPosition = _CAMERA.transform.position;
				stepPosition.z = stepZ;
				_CAMERA.transform.position = stepPosition;
				yield return null;
			}
			var finalPosition = _CAMERA.transform.position;
			finalPosition.z = _targetZ;
			_CAMERA.transform.position = finalPosition;
		}
		// Underscores in the stored name are shown as spaces.
		txt_CAR_NAME.text = _GameManager.CAR_NAME.Replace("_", " ");
		txt_CAR_NAME_shadow.text = _GameManager.CAR_NAME.Replace("_", " ");
	}
	/// <summary>
	/// Plays the buy animation and waits 0.5 s, then either unlocks the selected car and charges
	/// _price, or shows the shortfall in an alert. With 20000 coins and a price of 16000, 4000
	/// remain; with 10000 coins against 25000, the alert asks for 15000 more.
	/// </summary>
	public virtual IEnumerator buyCAR()
	{
		button_Buy.animation.Play();
		_GameManager.effectManager.playButtonTouch();
		yield return new WaitForSeconds(0.5f);
		if(_GameManager.gameMONEY >= _price)
		{
			// Only the second and third cars have unlock flags here; the first car's price is 0,
			// so the deduction leaves the money unchanged.
			if(_GameManager.CAR_NAME == _GameManager.CAR2_NAME)
			{
				_GameManager.CAR2_AVAILABLE = 1;
				StartCoroutine(checkAvailability(_GameManager.CAR2_AVAILABLE));
			}
			if(_GameManager.CAR_NAME == _GameManager.CAR3_NAME)
			{
				_GameManager.CAR3_AVAILABLE = 1;
				StartCoroutine(checkAvailability(_GameManager.CAR3_AVAILABLE));
			}
			_GameManager.gameMONEY -= _price;
			_GameManager.TopMoney.UpdateValue();
			_GameManager.effectManager.powerUp_MoneyPack();
		}
		else
		{
			// Language 0 selects the Portuguese text and any other value the English; the
			// multiplier label uses the same split.
			if(_GameManager.language == 0)
			{
				// Yielding on the alert keeps this coroutine alive until MsgBox.Alert finishes.
				yield return StartCoroutine(_GameManager.MsgBox.Alert("Moedas Insuficientes!", "Você precisa de mais " + (_price - _GameManager.gameMONEY) + " moedas" + "\n para poder adquirir este carro."));
			}
			else
			{
				yield return StartCoroutine(_GameManager.MsgBox.Alert("Not enough coins!", "You need " + (_price - _GameManager.gameMONEY) + " more coins" + "\n to get this car."));
			}
		}
	}
	/// <summary>
	/// Sets the buttons for a locked or unlocked car. With 1 it hides buy, then after 0.5 s makes
	/// play semi-opaque and enables it; with 0 it dims and disables play at once, then after 0.5 s
	/// shows buy with the price. Any other value skips both and only updates the multiplier label.
	/// _price and _multiplier are read when the code resumes after the waits.
	/// </summary>
	public virtual IEnumerator checkAvailability(int available)
	{
		if(available == 1)
		{
			button_Buy.SetActiveRecursively(false);
			yield return new WaitForSeconds(0.5f);
			// On unlock this sets CAR_MULTIPLIER to the selected car's _multiplier.
			_GameManager.CAR_MULTIPLIER = _multiplier;
			// Alpha 0.5 marks play as usable and alpha 0.1 marks it as locked.
			GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			_PLAY = true;
		}
		if(available == 0)
		{
			GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.1f);
			_PLAY = false;
			yield return new WaitForSeconds(0.5f);
			button_Buy.SetActiveRecursively(true);
			// Prefixing string.Empty turns the int price into its text form.
			button_Buy_price.text = string.Empty + _price;
		}
		if(_GameManager.language == 0)
		{
			txt_CAR_MULTIPLIER.text = "multiplicador x" + _multiplier;
		}
		else
		{
			txt_CAR_MULTIPLIER.text = "multiplier x" + _multiplier;
		}
		txt_CAR_MULTIPLIER_shadow.text = txt_CAR_MULTIPLIER.text;
	}
	/// <summary>
	/// Loads the selected car's eight palette names, copies its saved colour into CAR_COLOR,
	/// reapplies that colour, sets price and multiplier, and starts checkAvailability and then the
	/// camera glide. A name that matches none of the three cars leaves palette, price and buttons
	/// unchanged and sends the camera to 0.
	/// </summary>
	public virtual void checkSelectedCar()
	{
		if(_GameManager.CAR_NAME == _GameManager.CAR1_NAME)
		{
			{
				color1_name = "white";
				color2_name = "black";
				color3_name = "green";
				color4_name = "red";
				color5_name = "orange";
				color6_name = "blue";
				color7_name = "pink";
				color8_name = "gray";
				_GameManager.CAR_COLOR = _GameManager.CAR1_COLOR;
			}
			// Maps the saved colour name to its slot; changeColor then writes it back and repaints
			// the model. With the palette closed, changeColor reaches no yield, so the repaint
			// finishes within this call.
			if(_GameManager.CAR_COLOR == "white")
			{
				StartCoroutine(changeColor(1));
			}
			if(_GameManager.CAR_COLOR == "black")
			{
				StartCoroutine(changeColor(2));
			}
			if(_GameManager.CAR_COLOR == "green")
			{
				StartCoroutine(changeColor(3));
			}
			if(_GameManager.CAR_COLOR == "red")
			{
				StartCoroutine(changeColor(4));
			}
			if(_GameManager.CAR_COLOR == "orange")
			{
				StartCoroutine(changeColor(5));
			}
			if(_GameManager.CAR_COLOR == "blue")
			{
				StartCoroutine(changeColor(6));
			}
			if(_GameManager.CAR_COLOR == "pink")
			{
				StartCoroutine(changeColor(7));
			}
			if(_GameManager.CAR_COLOR == "gray")
			{
				StartCoroutine(changeColor(8));
			}
			// The first car has no purchase price; its availability flag still decides the buttons
			// through checkAvailability.
			_price = 0;
			_multiplier = 1;
			StartCoroutine(checkAvailability(_GameManager.CAR1_AVAILABLE));
		}
		if(_GameManager.CAR_NAME == _GameManager.CAR2_NAME)
		{
			{
				color1_name = "blackRed";
				color2_name = "blackGray";
				color3_name = "whiteRed";
				color4_name = "whiteGray";
				color5_name = "redWhite";
				color6_name = "purpleWhite";
				color7_name = "yellowWhite";
				color8_name = "blueBlack";
				_GameManager.CAR_COLOR = _GameManager.CAR2_COLOR;
			}
			if(_GameManager.CAR_COLOR == "blackRed")
			{
				StartCoroutine(changeColor(1));
			}
			if(_GameManager.CAR_COLOR == "blackGray")
			{
				StartCoroutine(changeColor(2));
			}
			if(_GameManager.CAR_COLOR == "whiteRed")
			{
				StartCoroutine(changeColor(3));
			}
			if(_GameManager.CAR_COLOR == "whiteGray")
			{
				StartCoroutine(changeColor(4));
			}
			if(_GameManager.CAR_COLOR == "redWhite")
			{
				StartCoroutine(changeColor(5));
			}
			if(_GameManager.CAR_COLOR == "purpleWhite")
			{
				StartCoroutine(changeColor(6));
			}
			if(_GameManager.CAR_COLOR == "yellowWhite")
			{
				StartCoroutine(changeColor(7));
			}
			if(_GameManager.CAR_COLOR == "blueBlack")
			{
				StartCoroutine(changeColor(8));
			}
			// Sets the multiplier and play colour ahead of checkAvailability, whose unlocked
			// branch sets them again after its 0.5 s wait.
			if(_GameManager.CAR2_AVAILABLE == 1)
			{
				{
					_GameManager.CAR_MULTIPLIER = 2;
					GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				}
			}
			else
			{
				GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.1f);
			}
			// buyCAR and checkAvailability read these values.
			_price = 16000;
			_multiplier = 2;
			StartCoroutine(checkAvailability(_GameManager.CAR2_AVAILABLE));
		}
		if(_GameManager.CAR_NAME == _GameManager.CAR3_NAME)
		{
			{
				color1_name = "white";
				color2_name = "black";
				color3_name = "gray";
				color4_name = "purple";
				color5_name = "red";
				color6_name = "orange";
				color7_name = "blue";
				color8_name = "green";
				_GameManager.CAR_COLOR = _GameManager.CAR3_COLOR;
			}
			if(_GameManager.CAR_COLOR == "white")
			{
				StartCoroutine(changeColor(1));
			}
			if(_GameManager.CAR_COLOR == "black")
			{
				StartCoroutine(changeColor(2));
			}
			if(_GameManager.CAR_COLOR == "gray")
			{
				StartCoroutine(changeColor(3));
			}
			if(_GameManager.CAR_COLOR == "purple")
			{
				StartCoroutine(changeColor(4));
			}
			if(_GameManager.CAR_COLOR == "red")
			{
				StartCoroutine(changeColor(5));
			}
			if(_GameManager.CAR_COLOR == "orange")
			{
				StartCoroutine(changeColor(6));
			}
			if(_GameManager.CAR_COLOR == "blue")
			{
				StartCoroutine(changeColor(7));
			}
			if(_GameManager.CAR_COLOR == "green")
			{
				StartCoroutine(changeColor(8));
			}
			if(_GameManager.CAR3_AVAILABLE == 1)
			{
				{
					_GameManager.CAR_MULTIPLIER = 3;
					GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				}
			}
			else
			{
				GUI_button_Play.color = new Color(0.5f, 0.5f, 0.5f, 0.1f);
			}
			_price = 25000;
			_multiplier = 3;
			StartCoroutine(checkAvailability(_GameManager.CAR3_AVAILABLE));
		}
		StartCoroutine(pointCamera());
	}
	/// <summary>
	/// Hides all eight swatches, then, for each slot with a non-empty name, loads
	/// "GUI/colors/color_" + name and shows that swatch.
	/// </summary>
	public virtual void loadGUICarColors()
	{
		color1.active = false;
		color2.active = false;
		color3.active = false;
		color4.active = false;
		color5.active = false;
		color6.active = false;
		color7.active = false;
		color8.active = false;
		if(color1_name != string.Empty)
		{
			color1.texture = Resources.Load("GUI/colors/color_" + color1_name) as Texture;
			color1.active = true;
		}
		if(color2_name != string.Empty)
		{
			color2.texture = Resources.Load("GUI/colors/color_" + color2_name) as Texture;
			color2.active = true;
		}
		if(color3_name != string.Empty)
		{
			color3.texture = Resources.Load("GUI/colors/color_" + color3_name) as Texture;
			color3.active = true;
		}
		if(color4_name != string.Empty)
		{
			color4.texture = Resources.Load("GUI/colors/color_" + color4_name) as Texture;
			color4.active = true;
		}
		if(color5_name != string.Empty)
		{
			color5.texture = Resources.Load("GUI/colors/color_" + color5_name) as Texture;
			color5.active = true;
		}
		if(color6_name != string.Empty)
		{
			color6.texture = Resources.Load("GUI/colors/color_" + color6_name) as Texture;
			color6.active = true;
		}
		if(color7_name != string.Empty)
		{
			color7.texture = Resources.Load("GUI/colors/color_" + color7_name) as Texture;
			color7.active = true;
		}
		if(color8_name != string.Empty)
		{
			color8.texture = Resources.Load("GUI/colors/color_" + color8_name) as Texture;
			color8.active = true;
		}
	}
	/// <summary>
	/// Sets CAR_COLOR from slot c, which runs 1 to 8 (other values leave it unchanged). With the
	/// palette open, it also plays the swatch click and sound and waits 0.3 s. It then stores the
	/// colour in the selected car's CARn_COLOR and loads the matching material; for example, slot 2
	/// on the first car stores "black" and loads PLAYER_CAR_ + car name + "_black".
	/// </summary>
	public virtual IEnumerator changeColor(int c)
	{
		{
			if(c == 1)
			{
				_GameManager.CAR_COLOR = color1_name;
				if(COLORS.gameObject.active)
				{
					color1.animation.Play("button_click");
				}
			}
			else
			{
				if(c == 2)
				{
					_GameManager.CAR_COLOR = color2_name;
					if(COLORS.gameObject.active)
					{
						color2.animation.Play("button_click");
					}
				}
				else
				{
					if(c == 3)
					{
						_GameManager.CAR_COLOR = color3_name;
						if(COLORS.gameObject.active)
						{
							color3.animation.Play("button_click");
						}
					}
					else
					{
						if(c == 4)
						{
							_GameManager.CAR_COLOR = color4_name;
							if(COLORS.gameObject.active)
							{
								color4.animation.Play("button_click");
							}
						}
						else
						{
							if(c == 5)
							{
								_GameManager.CAR_COLOR = color5_name;
								if(COLORS.gameObject.active)
								{
									color5.animation.Play("button_click");
								}
							}
							else
							{
								if(c == 6)
								{
									_GameManager.CAR_COLOR = color6_name;
									if(COLORS.gameObject.active)
									{
										color6.animation.Play("button_click");
									}
								}
								else
								{
									if(c == 7)
									{
										_GameManager.CAR_COLOR = color7_name;
										if(COLORS.gameObject.active)
										{
											color7.animation.Play("button_click");
										}
									}
									else
									{
										if(c == 8)
										{
											_GameManager.CAR_COLOR = color8_name;
											if(COLORS.gameObject.active)
											{
												color8.animation.Play("button_click");
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if(COLORS.gameObject.active)
		{
			_GameManager.effectManager.playButtonTouch();
			yield return new WaitForSeconds(0.3f);
		}
		// Each block needs a non-empty car name, an assigned model and a match with CAR_NAME, so
		// only the selected car is recoloured.
		if(_GameManager.CAR1_NAME != string.Empty && _car1 != null && _GameManager.CAR_NAME == _GameManager.CAR1_NAME)
		{
			_GameManager.CAR1_COLOR = _GameManager.CAR_COLOR;
			_car1.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR_NAME + "_" + _GameManager.CAR_COLOR) as Material;
		}
		if(_GameManager.CAR2_NAME != string.Empty && _car2 != null && _GameManager.CAR_NAME == _GameManager.CAR2_NAME)
		{
			_GameManager.CAR2_COLOR = _GameManager.CAR_COLOR;
			_car2.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR_NAME + "_" + _GameManager.CAR_COLOR) as Material;
		}
		if(_GameManager.CAR3_NAME != string.Empty && _car3 != null && _GameManager.CAR_NAME == _GameManager.CAR3_NAME)
		{
			_GameManager.CAR3_COLOR = _GameManager.CAR_COLOR;
			_car3.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR_NAME + "_" + _GameManager.CAR_COLOR) as Material;
		}
	}
	/// <summary>
	/// Opens the shop window after the click animation and leaves the latch set.
	/// </summary>
	public virtual IEnumerator toShop()
	{
		if(!_buttonPressed)
		{
			_buttonPressed = true;
			_GameManager.effectManager.playButtonTouch();
			GUI_button_Shop.animation.Play("button_click");
			yield return new WaitForSeconds(0.2f);
			_GameManager.GUI_Window_SHOP.SetActiveRecursively(true);
		}
	}
	/// <summary>
	/// Saves, fades out over 1 s, hides the coin display and loads the "_home" scene. The
	/// interstitial is cached before the latch test, so that step runs on every call.
	/// </summary>
	public virtual IEnumerator toHome()
	{
		if(_GameManager.chartboostManager != null)
		{
			_GameManager.chartboostManager.cacheInterstitial();
		}
		if(!_buttonPressed)
		{
			_buttonPressed = true;
			_GameManager.SaveGame();
			_GameManager.effectManager.playButtonTouch();
			button_Home.animation.Play("button_click");
			yield return new WaitForSeconds(0.2f);
			_GameManager.SaveGame();
			StartCoroutine(_GameManager.fadeManager.FadeOut());
			yield return new WaitForSeconds(1);
			_GameManager.TopMoney.Hide();
			Application.LoadLevel("_home");
		}
	}
	/// <summary>
	/// Opens the achievements window after the click animation and, like toShop, leaves the latch
	/// set.
	/// </summary>
	public virtual IEnumerator toAchievements()
	{
		if(!_buttonPressed)
		{
			_buttonPressed = true;
			_GameManager.effectManager.playButtonTouch();
			button_Achievements.animation.Play("button_click");
			yield return new WaitForSeconds(0.2f);
			_GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
		}
	}
	/// <summary>
	/// Saves, fades out, waits 0.5 s, then loads "_tutorial" if the tutorial flag is set and
	/// "_game" otherwise.
	/// </summary>
	public virtual IEnumerator play()
	{
		if(!_buttonPressed)
		{
			_buttonPressed = true;
			_GameManager.SaveGame();
			_GameManager.effectManager.playButtonTouch();
			GUI_button_Play.animation.Play("button_click");
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(_GameManager.fadeManager.FadeOut());
			yield return new WaitForSeconds(0.5f);
			_GameManager.TopMoney.Hide();
			if(!_GameManager.TUTORIAL)
			{
				Application.LoadLevel("_game");
			}
			else
			{
				Application.LoadLevel("_tutorial");
			}
		}
	}
}
