/*
 * Runs an in-game shop window with five tabbed panels: consumable items, most-wanted rank
 * promotions, timed power-up upgrades, one-time gifts and a coin store. All of them read and write
 * game state held in static members of _GameManager. Awake caches every GUITexture and GUIText by
 * child path and hides the window; OnEnable hides whichever other window was showing, keeps it as
 * thisParent and opens the upgrades panel, and OnDisable shows that window again. Each frame
 * Update turns touches or keys into purchase coroutines, which flash the pressed overlay, check
 * limits and coins, wait on a MsgBox dialog, update _GameManager and call openSubPanel to redraw.
 * A coin shortfall leads through buyMoneySugestion into buy_IAP, which picks a coin pack.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The component depends on a fixed child layout: a close button, five tab buttons, and panels
/// named 1_ITEMS to 5_STORE, each holding ITEM_n children with item_touch, price, have and icon
/// children. Every field below is filled from that layout in Awake. If a child is renamed or
/// removed, FindChild returns null and the member access that follows throws.
/// </summary>
[Serializable]
public class _GUI_SHOP : MonoBehaviour{	
	//###########################################################################################################
	// INTERNET CONNECTION VERIFIER
	//###########################################################################################################
	private bool CONNECTION = false;
	//###########################################################################################################
	// VARIABLES
	//###########################################################################################################
	GameObject thisParent;
	/// <summary>
	/// Number of the panel last opened by openSubPanel, from 1 for items to 5 for the coin store.
	/// </summary>
	int _currentPanel = 0;
	/// <summary>
	/// Debounce flag for buy_IAP. It is set once a coin pack is chosen and cleared 0.1 s after the
	/// next openSubPanel call finishes, so further taps on store rows inside that gap are ignored.
	/// </summary>
	bool _buttonPressed = false;
	/// <summary>
	/// Close button. Update starts Close when a touch begins on it, and Close plays its
	/// button_click animation.
	/// </summary>
	GUITexture button_close;
	//_____________________________________________________________________________________________
	GUITexture button_1items;
	/// <summary>
	/// Tab buttons. openSubPanel plays button_selectNone on all five and then button_select on the
	/// chosen one, so each needs an Animation holding both clips.
	/// </summary>
	GUITexture button_2mostwanted;
	GUITexture button_3upgrades;	
	GUITexture button_4gift;
	GUITexture button_5buyMoney;
	//### PANEL ITEMS ###############################################################################
	GameObject ITEMS;
	//------------------------------------------------
	GUITexture ITEMS_item1_touch;
	/// <summary>
	/// Count of held nitro charges, written from _GameManager.NITRO_TIMES by fill_SHOP_ITEMS; the
	/// repair row below works the same way with REPAIR_TIMES.
	/// </summary>
	GUIText ITEMS_item1_have;
	//------------------------------------------------
	GUITexture ITEMS_item2_touch;
	GUIText ITEMS_item2_have;
	//------------------------------------------------
	GUITexture ITEMS_item3_touch;
	/// <summary>
	/// The cash-doubler row shows either its price and money icon or a checked icon, depending on
	/// whether _GameManager.CASH_DOUBLER is still 1.
	/// </summary>
	GUIText ITEMS_item3_price;
	GUITexture ITEMS_item3_icon_money;
	GUITexture ITEMS_item3_icon_checked;
	//------------------------------------------------
	GUITexture ITEMS_item4_touch;
	/// <summary>
	/// Shows 1 once the x5 multiplier has been bought and 0 otherwise.
	/// </summary>
	GUIText ITEMS_item4_have;	
	//### PANEL MOST WANTED #########################################################################
	GameObject MOSTWANTED;
	//------------------------------------------------
	GUITexture MOSTWANTED_item1_touch;	
	/// <summary>
	/// Each rank slot pairs a price and money icon, shown while the rank is still above the slot's
	/// target, with a checked icon shown once the target is reached.
	/// </summary>
	GUITexture MOSTWANTED_item1_icon_money;
	GUITexture MOSTWANTED_item1_icon_checked;	
	GUIText MOSTWANTED_item1_price;
	//------------------------------------------------
	GUITexture MOSTWANTED_item2_touch;
	GUITexture MOSTWANTED_item2_icon_money;
	GUITexture MOSTWANTED_item2_icon_checked;
	GUIText MOSTWANTED_item2_price;
	//------------------------------------------------	
	GUITexture MOSTWANTED_item3_touch;
	GUITexture MOSTWANTED_item3_icon_money;
	GUITexture MOSTWANTED_item3_icon_checked;
	GUIText MOSTWANTED_item3_price;
	//------------------------------------------------
	GUITexture MOSTWANTED_item4_touch;
	GUITexture MOSTWANTED_item4_icon_money;
	GUITexture MOSTWANTED_item4_icon_checked;
	GUIText MOSTWANTED_item4_price;
	//### PANEL UPGRADES ############################################################################
	GameObject UPGRADES;
	//------------------------------------------------
	GUITexture UPGRADES_item1_value;
	/// <summary>
	/// In each upgrade row, bar_value is a bar whose pixelInset width grows with the upgraded
	/// maximum. item_have shows that maximum and item_price the cost of the next step; the price is
	/// blanked and its icon hidden when no further step has a price.
	/// </summary>
	GUITexture UPGRADES_item1_touch;
	GUIText UPGRADES_item1_price;
	GUIText UPGRADES_item1_have;
	GUITexture UPGRADES_item1_icon_money;
	//------------------------------------------------
	GUITexture UPGRADES_item2_value;
	GUITexture UPGRADES_item2_touch;
	GUIText UPGRADES_item2_price;
	GUIText UPGRADES_item2_have;
	GUITexture UPGRADES_item2_icon_money;
	//------------------------------------------------
	GUITexture UPGRADES_item3_value;
	GUITexture UPGRADES_item3_touch;
	GUIText UPGRADES_item3_price;
	GUIText UPGRADES_item3_have;
	GUITexture UPGRADES_item3_icon_money;
	//------------------------------------------------
	GUITexture UPGRADES_item4_value;
	GUITexture UPGRADES_item4_touch;
	GUIText UPGRADES_item4_price;
	GUIText UPGRADES_item4_have;
	GUITexture UPGRADES_item4_icon_money;
	//### PANEL GIFT ################################################################################
	GameObject GIFT;
	//WEBSITE -------------------------------------
	GUITexture GIFT_item1_touch;
	/// <summary>
	/// Each checked icon mirrors the matching one-time gift flag in _GameManager.
	/// </summary>
	GUITexture GIFT_item1_checked;	
	//FACEBOOK ------------------------------------
	GUITexture GIFT_item2_touch;
	GUITexture GIFT_item2_checked;		
	//TWITTER -------------------------------------
	GUITexture GIFT_item3_touch;
	GUITexture GIFT_item3_checked;		
	//YOUTUBE -------------------------------------
	GUITexture GIFT_item4_touch;
	GUITexture GIFT_item4_checked;	
	//### PANEL STORE ###############################################################################
	GameObject STORE;
	/// <summary>
	/// Store rows 1 to 4 correspond to packs of 10000, 40000, 80000 and 500000 coins in buy_IAP.
	/// </summary>
	GUITexture STORE_item1_touch;	
	GUITexture STORE_item2_touch;
	GUITexture STORE_item3_touch;
	GUITexture STORE_item4_touch;
	GUITexture STORE_item5_touch;
	GUIText STORE_item1_price;
	GUIText STORE_item2_price;
	GUIText STORE_item3_price;
	GUIText STORE_item4_price;
	GUIText STORE_item5_price;
	/// <summary>
	/// The fifth store row shows the TIER_2 price while _GameManager.ADS_AVAILABLE is true and this
	/// checked icon otherwise.
	/// </summary>
	GUITexture STORE_item5_checked;
	
	//###########################################################################################################
	// AWAKE
	//###########################################################################################################
	void Awake(){
		// Publishes this window as _GameManager.GUI_Window_SHOP and deactivates it at once, so the
		// shop starts hidden. The rest of Awake still runs in this same call, so every lookup
		// below happens once, before the window is first shown.
		_GameManager.GUI_Window_SHOP = this.gameObject;
		this.gameObject.SetActiveRecursively(false);
		//--------------------------------------------------------------	
		button_close = transform.FindChild("button_close").guiTexture;
		button_1items = transform.FindChild("button_1items").guiTexture;
		button_2mostwanted = transform.FindChild("button_2mostwanted").guiTexture;
		button_3upgrades = transform.FindChild("button_3upgrades").guiTexture;
		button_4gift = transform.FindChild("button_4gift").guiTexture;
		button_5buyMoney = transform.FindChild("button_5buyMoney").guiTexture;
		//--------------------------------------------------------------	
		ITEMS = transform.FindChild("1_ITEMS").gameObject;
		MOSTWANTED = transform.FindChild("2_MOSTWANTED").gameObject;
		UPGRADES = transform.FindChild("3_UPGRADES").gameObject;
		GIFT = transform.FindChild("4_GIFT").gameObject;
		STORE = transform.FindChild("5_STORE").gameObject;
		//--------------------------------------------------------------
		ITEMS_item1_touch = transform.FindChild("1_ITEMS/ITEM_1/item_touch").guiTexture;
		ITEMS_item1_have = transform.FindChild("1_ITEMS/ITEM_1/item_have").guiText;
		ITEMS_item2_touch = transform.FindChild("1_ITEMS/ITEM_2/item_touch").guiTexture;
		ITEMS_item2_have = transform.FindChild("1_ITEMS/ITEM_2/item_have").guiText;
		ITEMS_item3_touch = transform.FindChild("1_ITEMS/ITEM_3/item_touch").guiTexture;
		ITEMS_item3_price = transform.FindChild("1_ITEMS/ITEM_3/item_price").guiText;
		ITEMS_item3_icon_money = transform.FindChild("1_ITEMS/ITEM_3/icon_money").guiTexture;
		ITEMS_item3_icon_checked = transform.FindChild("1_ITEMS/ITEM_3/icon_checked").guiTexture;
		ITEMS_item4_touch = transform.FindChild("1_ITEMS/ITEM_4/item_touch").guiTexture;
		ITEMS_item4_have = transform.FindChild("1_ITEMS/ITEM_4/item_have").guiText;		
		//--------------------------------------------------------------
		MOSTWANTED_item1_touch = transform.FindChild("2_MOSTWANTED/ITEM_1/item_touch").guiTexture;		
		MOSTWANTED_item1_icon_money = transform.FindChild("2_MOSTWANTED/ITEM_1/icon_money").guiTexture;
		MOSTWANTED_item1_icon_checked = transform.FindChild("2_MOSTWANTED/ITEM_1/icon_checked").guiTexture;		
		MOSTWANTED_item2_touch = transform.FindChild("2_MOSTWANTED/ITEM_2/item_touch").guiTexture;
		MOSTWANTED_item2_icon_money = transform.FindChild("2_MOSTWANTED/ITEM_2/icon_money").guiTexture;
		MOSTWANTED_item2_icon_checked = transform.FindChild("2_MOSTWANTED/ITEM_2/icon_checked").guiTexture;
		MOSTWANTED_item3_touch = transform.FindChild("2_MOSTWANTED/ITEM_3/item_touch").guiTexture;
		MOSTWANTED_item3_icon_money = transform.FindChild("2_MOSTWANTED/ITEM_3/icon_money").guiTexture;
		MOSTWANTED_item3_icon_checked = transform.FindChild("2_MOSTWANTED/ITEM_3/icon_checked").guiTexture;
		MOSTWANTED_item4_touch = transform.FindChild("2_MOSTWANTED/ITEM_4/item_touch").guiTexture;
		MOSTWANTED_item4_icon_money = transform.FindChild("2_MOSTWANTED/ITEM_4/icon_money").guiTexture;
		MOSTWANTED_item4_icon_checked = transform.FindChild("2_MOSTWANTED/ITEM_4/icon_checked").guiTexture;
		MOSTWANTED_item1_price = transform.FindChild("2_MOSTWANTED/ITEM_1/item_price").guiText;
		MOSTWANTED_item2_price = transform.FindChild("2_MOSTWANTED/ITEM_2/item_price").guiText;
		MOSTWANTED_item3_price = transform.FindChild("2_MOSTWANTED/ITEM_3/item_price").guiText;
		MOSTWANTED_item4_price = transform.FindChild("2_MOSTWANTED/ITEM_4/item_price").guiText;		
		//--------------------------------------------------------------
		UPGRADES_item1_value = transform.FindChild("3_UPGRADES/ITEM_1/bar_value").guiTexture;
		UPGRADES_item1_touch = transform.FindChild("3_UPGRADES/ITEM_1/item_touch").guiTexture;
		UPGRADES_item1_price = transform.FindChild("3_UPGRADES/ITEM_1/item_price").guiText;
		UPGRADES_item1_have = transform.FindChild("3_UPGRADES/ITEM_1/item_have").guiText;
		UPGRADES_item1_icon_money = transform.FindChild("3_UPGRADES/ITEM_1/icon_money").guiTexture;
		UPGRADES_item2_value = transform.FindChild("3_UPGRADES/ITEM_2/bar_value").guiTexture;
		UPGRADES_item2_touch = transform.FindChild("3_UPGRADES/ITEM_2/item_touch").guiTexture;
		UPGRADES_item2_price = transform.FindChild("3_UPGRADES/ITEM_2/item_price").guiText;
		UPGRADES_item2_have = transform.FindChild("3_UPGRADES/ITEM_2/item_have").guiText;
		UPGRADES_item2_icon_money = transform.FindChild("3_UPGRADES/ITEM_2/icon_money").guiTexture;
		UPGRADES_item3_value = transform.FindChild("3_UPGRADES/ITEM_3/bar_value").guiTexture;
		UPGRADES_item3_touch = transform.FindChild("3_UPGRADES/ITEM_3/item_touch").guiTexture;
		UPGRADES_item3_price = transform.FindChild("3_UPGRADES/ITEM_3/item_price").guiText;
		UPGRADES_item3_have = transform.FindChild("3_UPGRADES/ITEM_3/item_have").guiText;
		UPGRADES_item3_icon_money = transform.FindChild("3_UPGRADES/ITEM_3/icon_money").guiTexture;
		UPGRADES_item4_value = transform.FindChild("3_UPGRADES/ITEM_4/bar_value").guiTexture;
		UPGRADES_item4_touch = transform.FindChild("3_UPGRADES/ITEM_4/item_touch").guiTexture;
		UPGRADES_item4_price = transform.FindChild("3_UPGRADES/ITEM_4/item_price").guiText;
		UPGRADES_item4_have = transform.FindChild("3_UPGRADES/ITEM_4/item_have").guiText;
		UPGRADES_item4_icon_money = transform.FindChild("3_UPGRADES/ITEM_4/icon_money").guiTexture;
		//--------------------------------------------------------------
		GIFT_item1_touch = transform.FindChild("4_GIFT/ITEM_1/item_touch").guiTexture;		
		GIFT_item1_checked = transform.FindChild("4_GIFT/ITEM_1/icon_checked").guiTexture;		
		GIFT_item2_touch = transform.FindChild("4_GIFT/ITEM_2/item_touch").guiTexture;
		GIFT_item2_checked = transform.FindChild("4_GIFT/ITEM_2/icon_checked").guiTexture;
		GIFT_item3_touch = transform.FindChild("4_GIFT/ITEM_3/item_touch").guiTexture;
		GIFT_item3_checked = transform.FindChild("4_GIFT/ITEM_3/icon_checked").guiTexture;
		GIFT_item4_touch = transform.FindChild("4_GIFT/ITEM_4/item_touch").guiTexture;
		GIFT_item4_checked = transform.FindChild("4_GIFT/ITEM_4/icon_checked").guiTexture;		
		//--------------------------------------------------------------
		STORE_item1_touch = transform.FindChild("5_STORE/ITEM_1/item_touch").guiTexture;	
		STORE_item1_price = transform.FindChild("5_STORE/ITEM_1/item_price").guiText;		
		STORE_item2_touch = transform.FindChild("5_STORE/ITEM_2/item_touch").guiTexture;
		STORE_item2_price = transform.FindChild("5_STORE/ITEM_2/item_price").guiText;
		STORE_item3_touch = transform.FindChild("5_STORE/ITEM_3/item_touch").guiTexture;
		STORE_item3_price = transform.FindChild("5_STORE/ITEM_3/item_price").guiText;
		STORE_item4_touch = transform.FindChild("5_STORE/ITEM_4/item_touch").guiTexture;
		STORE_item4_price = transform.FindChild("5_STORE/ITEM_4/item_price").guiText;
		STORE_item5_touch = transform.FindChild("5_STORE/ITEM_5/item_touch").guiTexture;
		STORE_item5_price = transform.FindChild("5_STORE/ITEM_5/item_price").guiText;
		// ITEM_5 is the only store row with a checked icon, which fill_SHOP_STORE toggles against
		// its price label.
		STORE_item5_checked = transform.FindChild("5_STORE/ITEM_5/icon_checked").guiTexture;
	}
	
	//###########################################################################################################
	// ENABLE
	//###########################################################################################################	
	void OnEnable(){
		// Shows the top money display, then hides whichever window was showing and keeps it so
		// OnDisable can restore it. The shop always opens on panel 3, the upgrades.
		_GameManager.TopMoney.Show();		
		checkParent();
		//--------------------------------------------------------------
	    StartCoroutine(openSubPanel(3));
	}
	
	//###########################################################################################################
	// DISABLE
	//###########################################################################################################	
	void OnDisable(){
		// Brings back the window that checkParent hid when the shop opened.
		if(thisParent != null){
			thisParent.SetActiveRecursively(true);
		}
		// In any scene other than _home the money display stays visible after the shop closes.
		if(Application.loadedLevelName == "_home"){
			_GameManager.TopMoney.Hide();		
		}		
	}
	
	//###########################################################################################################
	// UPDATE
	//###########################################################################################################
	void Update () {
		//-----------------------------
		if( _GameManager.MsgBox._visible == false ){
			//-----------------------------				
			//BUTTONS - MOBILE
			//-----------------------------
			if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
				// Update ignores all input while the message box is visible, so a pending confirm
				// or alert blocks the whole shop. On Android and iPhone every touch is tested
				// against every enabled button. Each buy coroutine also checks that its own panel
				// is active, which filters out presses meant for other panels.
				for(int i = 0; i < Input.touchCount; ++i){				 
					Touch _touch = Input.touches[i];					
					// Only TouchPhase.Began counts, so holding a finger down does not repeat a
					// purchase. One touch can still start several coroutines if several textures
					// overlap its position.
					if(_touch.phase == TouchPhase.Began){                   
						//CLOSE	
						if(button_close.enabled && button_close.HitTest(_touch.position))
							StartCoroutine( Close() );
						//PANEL SELECT MENU		
						//-----------------------
						if(button_1items.enabled && button_1items.HitTest(_touch.position)){
							// Tab presses play the touch sound here; the buy coroutines do their
							// own feedback by flashing the overlay.
							_GameManager.effectManager.playButtonTouch();						
							StartCoroutine(openSubPanel(1));
						}						
						//-----------------------
						if(button_2mostwanted.enabled && button_2mostwanted.HitTest(_touch.position)){
							_GameManager.effectManager.playButtonTouch();						
							StartCoroutine(openSubPanel(2));
						}						
						//-----------------------
						if(button_3upgrades.enabled && button_3upgrades.HitTest(_touch.position)){
							_GameManager.effectManager.playButtonTouch();						
							StartCoroutine(openSubPanel(3));
						}						
						//-----------------------
						if(button_4gift.enabled && button_4gift.HitTest(_touch.position)){
							_GameManager.effectManager.playButtonTouch();						
							StartCoroutine(openSubPanel(4));
						}						
						//-----------------------
						if(button_5buyMoney.enabled && button_5buyMoney.HitTest(_touch.position)){
							_GameManager.effectManager.playButtonTouch();						
							StartCoroutine(openSubPanel(5));
						}						
						//ITEMS -------------------------------------------------------
						if(ITEMS_item1_touch.enabled && ITEMS_item1_touch.HitTest(_touch.position))							
							StartCoroutine(buy_ITEM(1));
						// Item rows map directly to buy_ITEM 1 to 4; the coroutine checks limits
						// and coins itself, so this code never looks at state.
						if(ITEMS_item2_touch.enabled && ITEMS_item2_touch.HitTest(_touch.position))							
							StartCoroutine(buy_ITEM(2));	
						if(ITEMS_item3_touch.enabled && ITEMS_item3_touch.HitTest(_touch.position))							
							StartCoroutine(buy_ITEM(3));	
						if(ITEMS_item4_touch.enabled && ITEMS_item4_touch.HitTest(_touch.position))							
							StartCoroutine(buy_ITEM(4));							
						//MOST_WANTED -------------------------------------------------
						if(MOSTWANTED_item1_touch.enabled && MOSTWANTED_item1_touch.HitTest(_touch.position))						
							StartCoroutine(buy_MOSTWANTED(1));
						if(MOSTWANTED_item2_touch.enabled && MOSTWANTED_item2_touch.HitTest(_touch.position))						
							StartCoroutine(buy_MOSTWANTED(2));
						if(MOSTWANTED_item3_touch.enabled && MOSTWANTED_item3_touch.HitTest(_touch.position))						
							StartCoroutine(buy_MOSTWANTED(3));
						if(MOSTWANTED_item4_touch.enabled && MOSTWANTED_item4_touch.HitTest(_touch.position))						
							StartCoroutine(buy_MOSTWANTED(4));
						//UPGRADES ----------------------------------------------------						
						if(UPGRADES_item1_touch.enabled && UPGRADES_item1_touch.HitTest(_touch.position))						
							StartCoroutine(buy_UPGRADE(1));
						if(UPGRADES_item2_touch.enabled && UPGRADES_item2_touch.HitTest(_touch.position))						
							StartCoroutine(buy_UPGRADE(2));
						if(UPGRADES_item3_touch.enabled && UPGRADES_item3_touch.HitTest(_touch.position))						
							StartCoroutine(buy_UPGRADE(3));
						if(UPGRADES_item4_touch.enabled && UPGRADES_item4_touch.HitTest(_touch.position))						
							StartCoroutine(buy_UPGRADE(4));
						//GIFT --------------------------------------------------------
						if(GIFT_item1_touch.enabled && GIFT_item1_touch.HitTest(_touch.position))							
							StartCoroutine(get_GIFT(1));
						if(GIFT_item2_touch.enabled && GIFT_item2_touch.HitTest(_touch.position))							
							StartCoroutine(get_GIFT(2));
						if(GIFT_item3_touch.enabled && GIFT_item3_touch.HitTest(_touch.position))							
							StartCoroutine(get_GIFT(3));
						if(GIFT_item4_touch.enabled && GIFT_item4_touch.HitTest(_touch.position))							
							StartCoroutine(get_GIFT(4));
						//STORE -------------------------------------------------------
						if(STORE_item1_touch.enabled && STORE_item1_touch.HitTest(_touch.position))							
							StartCoroutine(buy_IAP(1,false));
						// Store taps pass suggestion false, so buy_IAP acts only while the store
						// panel is active.
						if(STORE_item2_touch.enabled && STORE_item2_touch.HitTest(_touch.position))							
							StartCoroutine(buy_IAP(2,false));
						if(STORE_item3_touch.enabled && STORE_item3_touch.HitTest(_touch.position))							
							StartCoroutine(buy_IAP(3,false));
						if(STORE_item4_touch.enabled && STORE_item4_touch.HitTest(_touch.position))							
							StartCoroutine(buy_IAP(4,false));
						//-------------------------------------------											                      					
					}
				}
			}
			//-----------------------------
			//BUTTONS - WEB PLAYER
			//-----------------------------
			
			if( Input.GetKeyDown("q") ){
				// The keyboard shortcuts are read on every platform, touch devices included: q
				// closes, 1 to 5 switch panels, and a to d buy the four entries of the active
				// panel.
				StartCoroutine( Close() );
			}
			
			if(Input.GetKeyDown("1")){
				_GameManager.effectManager.playButtonTouch();			
				StartCoroutine(openSubPanel(1));
			}
			if(Input.GetKeyDown("2")){
				_GameManager.effectManager.playButtonTouch();			
				StartCoroutine(openSubPanel(2));
			}
			if(Input.GetKeyDown("3")){
				_GameManager.effectManager.playButtonTouch();			
				StartCoroutine(openSubPanel(3));
			}
			if(Input.GetKeyDown("4")){
				_GameManager.effectManager.playButtonTouch();			
				StartCoroutine(openSubPanel(4));
			}
			if(Input.GetKeyDown("5")){
				_GameManager.effectManager.playButtonTouch();			
				StartCoroutine(openSubPanel(5));
			}
			//ITEMS -------------------------------------
			if(ITEMS.gameObject.active){
				// The letter keys a to d are shared by all panels. The active checks decide which
				// buy method they feed, and after openSubPanel only one panel is active.
				if(Input.GetKeyDown("a"))			
					StartCoroutine(buy_ITEM(1));
				if(Input.GetKeyDown("b"))								
					StartCoroutine(buy_ITEM(2));
				if(Input.GetKeyDown("c"))								
					StartCoroutine(buy_ITEM(3));
				if(Input.GetKeyDown("d"))								
					StartCoroutine(buy_ITEM(4));				
			}
			//MOST WANTED -------------------------------
			if(MOSTWANTED.gameObject.active){
				if(Input.GetKeyDown("a"))							
					StartCoroutine(buy_MOSTWANTED(1));
				if(Input.GetKeyDown("b"))						
					StartCoroutine(buy_MOSTWANTED(2));
				if(Input.GetKeyDown("c"))													
					StartCoroutine(buy_MOSTWANTED(3));
				if(Input.GetKeyDown("d"))													
					StartCoroutine(buy_MOSTWANTED(4));
			}
			//UPGRADES ------------------------------------
			if(UPGRADES.gameObject.active){
				if(Input.GetKeyDown("a"))							
					StartCoroutine(buy_UPGRADE(1));
				if(Input.GetKeyDown("b"))						
					StartCoroutine(buy_UPGRADE(2));
				if(Input.GetKeyDown("c"))														
					StartCoroutine(buy_UPGRADE(3));
				if(Input.GetKeyDown("d"))														
					StartCoroutine(buy_UPGRADE(4));
			}
			//GIFT ----------------------------------------
			if(GIFT.gameObject.active){
				if(Input.GetKeyDown("a"))							
					StartCoroutine(get_GIFT(1));
				if(Input.GetKeyDown("b"))						
					StartCoroutine(get_GIFT(2));
				if(Input.GetKeyDown("c"))													
					StartCoroutine(get_GIFT(3));
				if(Input.GetKeyDown("d"))													
					StartCoroutine(get_GIFT(4));
			}
			//STORE ---------------------------------------
			if(STORE.gameObject.active){
				// Keyboard purchases in the store also pass suggestion false, and no key reaches
				// store row 5.
				if(Input.GetKeyDown("a"))									
					StartCoroutine(buy_IAP(1,false));
				if(Input.GetKeyDown("b"))								
					StartCoroutine(buy_IAP(2,false));
				if(Input.GetKeyDown("c"))													
					StartCoroutine(buy_IAP(3,false));
				if(Input.GetKeyDown("d"))													
					StartCoroutine(buy_IAP(4,false));
			}
		}
	}	

	/// <summary>
	/// Redraws the items panel from _GameManager. CASH_DOUBLER and X5_MULTIPLIER serve as purchase
	/// markers: the value 1 means not bought, and buy_ITEM sets them to 2 and 5.
	/// </summary>
	public void fill_SHOP_ITEMS(){		
		//ITEMS ---------------------------
		ITEMS_item1_have.text = _GameManager.NITRO_TIMES.ToString();
		ITEMS_item2_have.text = _GameManager.REPAIR_TIMES.ToString();
		// The price and the check icon use opposite conditions, so exactly one of them shows for
		// any CASH_DOUBLER value.
		ITEMS_item3_price.enabled = _GameManager.CASH_DOUBLER == 1;
		ITEMS_item3_icon_money.enabled = _GameManager.CASH_DOUBLER == 1;
		ITEMS_item3_icon_checked.enabled = _GameManager.CASH_DOUBLER != 1;
		// Any value other than 1 counts as owned, so the 5 set on purchase displays as 1.
		ITEMS_item4_have.text = _GameManager.X5_MULTIPLIER != 1 ? "1" : "0";
	}
	
	/// <summary>
	/// MOSTWANTED is a rank where lower numbers are better: slot 1 promotes 5 to 4 and slot 4
	/// promotes 2 to 1. A slot shows its price while the rank is above its target and a check once
	/// the rank is at or below it. Example with rank 3: slots 1 and 2 show checks, and slots 3 and
	/// 4 show prices.
	/// </summary>
	public void fill_SHOP_MOSTWANTED(){	
		//MOST WANTED ------------------------
		MOSTWANTED_item1_price.enabled = _GameManager.MOSTWANTED > 4;
		MOSTWANTED_item1_icon_money.enabled = _GameManager.MOSTWANTED > 4;
		MOSTWANTED_item1_icon_checked.enabled = _GameManager.MOSTWANTED <= 4;
		MOSTWANTED_item2_price.enabled = _GameManager.MOSTWANTED > 3;
		MOSTWANTED_item2_icon_money.enabled = _GameManager.MOSTWANTED > 3;
		MOSTWANTED_item2_icon_checked.enabled = _GameManager.MOSTWANTED <= 3;
		MOSTWANTED_item3_price.enabled = _GameManager.MOSTWANTED > 2;
		MOSTWANTED_item3_icon_money.enabled = _GameManager.MOSTWANTED > 2;
		MOSTWANTED_item3_icon_checked.enabled = _GameManager.MOSTWANTED <= 2;
		MOSTWANTED_item4_price.enabled = _GameManager.MOSTWANTED > 1;
		MOSTWANTED_item4_icon_money.enabled = _GameManager.MOSTWANTED > 1;
		MOSTWANTED_item4_icon_checked.enabled = _GameManager.MOSTWANTED <= 1;
	}
	
	/// <summary>
	/// Bar width is six pixels per unit above the base of 10, scaled by GUI_SCALE. Example:
	/// NITRO_TIME_MAX 20 gives 6 × 10 = 60 × GUI_SCALE, and the cap of 30 gives 120 × GUI_SCALE.
	/// </summary>
	public void fill_SHOP_UPGRADES(){			
		//UPGRADES ---------------------------		
		float _size = 6 * (_GameManager.NITRO_TIME_MAX - 10) * _GameManager.GUI_SCALE;		
		// Rect is a struct, so pixelInset is copied, changed and assigned back. Editing the copy
		// alone would leave the texture unchanged.
		Rect _pixelInset1 = UPGRADES_item1_value.pixelInset;
		_pixelInset1.width = _size;
		UPGRADES_item1_value.pixelInset = _pixelInset1;
		// The price shown is for the next step from the current maximum. getPowerupPrice returns 0
		// at 30 and at any value that is not a listed step.
		UPGRADES_item1_price.text = getPowerupPrice((int)_GameManager.NITRO_TIME_MAX).ToString();
		UPGRADES_item1_have.text = _GameManager.NITRO_TIME_MAX.ToString();
		//--------	
		float _size2 = 6 * (_GameManager.MAGNET_TIME_MAX - 10) * _GameManager.GUI_SCALE ;		
		Rect _pixelInset2 = UPGRADES_item2_value.pixelInset;
		_pixelInset2.width = _size2;
		UPGRADES_item2_value.pixelInset = _pixelInset2;
		UPGRADES_item2_price.text = getPowerupPrice((int)_GameManager.MAGNET_TIME_MAX).ToString();
		UPGRADES_item2_have.text = _GameManager.MAGNET_TIME_MAX.ToString();
		//--------		
		float _size3 = 6 * (_GameManager.X2_TIME_MAX - 10) * _GameManager.GUI_SCALE ;		
		Rect _pixelInset3 = UPGRADES_item3_value.pixelInset;
		_pixelInset3.width = _size3;
		UPGRADES_item3_value.pixelInset = _pixelInset3;
		UPGRADES_item3_price.text = getPowerupPrice((int)_GameManager.X2_TIME_MAX).ToString();
		UPGRADES_item3_have.text = _GameManager.X2_TIME_MAX.ToString();
		//--------		
		float _size4 = 3 * (_GameManager.GASOLINE_MAX - 15) * _GameManager.GUI_SCALE ;		
		Rect _pixelInset4 = UPGRADES_item4_value.pixelInset;
		_pixelInset4.width = _size4;
		UPGRADES_item4_value.pixelInset = _pixelInset4;
		UPGRADES_item4_price.text = getGasolinePrice((int)_GameManager.GASOLINE_MAX).ToString();
		UPGRADES_item4_have.text = _GameManager.GASOLINE_MAX.ToString();
		//--------		
		if(UPGRADES_item1_price.text == "0"){
			UPGRADES_item1_price.text = string.Empty;
			UPGRADES_item1_icon_money.enabled = false;
		}			
		if(UPGRADES_item2_price.text == "0"){
			UPGRADES_item2_price.text = string.Empty;			
			UPGRADES_item2_icon_money.enabled = false;
		}
		if(UPGRADES_item3_price.text == "0"){
			UPGRADES_item3_price.text = string.Empty;			
			UPGRADES_item3_icon_money.enabled = false;
		}
		if(UPGRADES_item4_price.text == "0"){
			UPGRADES_item4_price.text = string.Empty;			
			UPGRADES_item4_icon_money.enabled = false;
		}
	}
	
	/// <summary>
	/// The check icons follow the four gift flags, which get_GIFT sets only after a successful
	/// connection test.
	/// </summary>
	public void fill_SHOP_GIFT(){	
		//GIFT ---------------------------
		GIFT_item1_checked.enabled = _GameManager.GIFT_PriviNorSite;		
		GIFT_item2_checked.enabled = _GameManager.GIFT_FacebookLike;		
		GIFT_item3_checked.enabled = _GameManager.GIFT_TwitterFollow;		
		GIFT_item4_checked.enabled = _GameManager.GIFT_YoutubeSubscribe;	
	}
	
	/// <summary>
	/// The tier strings are copied to the labels unchanged. Rows 1 to 4 show TIER_1, TIER_3, TIER_5
	/// and TIER_20, the same tiers that buyMoneySugestion quotes for the 10000, 40000, 80000 and
	/// 500000 packs.
	/// </summary>
	public void fill_SHOP_STORE(){	
		//STORE ---------------------------
		STORE_item1_price.text = _GameManager.TIER_1;
		STORE_item2_price.text = _GameManager.TIER_3;
		STORE_item3_price.text = _GameManager.TIER_5;
		STORE_item4_price.text = _GameManager.TIER_20;
		STORE_item5_price.text = _GameManager.TIER_2;
		// The price label and the check icon take opposite values of ADS_AVAILABLE, so exactly one
		// of them shows.
		STORE_item5_price.enabled = _GameManager.ADS_AVAILABLE;
		STORE_item5_checked.enabled = !_GameManager.ADS_AVAILABLE;
	}
	
	//###########################################################################################################
	// OPEN SUB PANELS
	//###########################################################################################################	
	public IEnumerator openSubPanel(int panel){
		// Every buy method ends by calling this to redraw its panel with the updated values, and
		// the call also refreshes the top money display.
		_currentPanel = panel;
		_GameManager.TopMoney.UpdateValue();
		//--------------------------------------
		button_1items.animation.Play("button_selectNone");
		button_2mostwanted.animation.Play("button_selectNone");
		button_3upgrades.animation.Play("button_selectNone");
		button_4gift.animation.Play("button_selectNone");
		button_5buyMoney.animation.Play("button_selectNone");
		//--------------------------------------
		ITEMS.SetActiveRecursively(false);
		MOSTWANTED.SetActiveRecursively(false);
		UPGRADES.SetActiveRecursively(false);
		GIFT.SetActiveRecursively(false);
		STORE.SetActiveRecursively(false);		
		//--------------------------------------
		if(panel == 1){						
			// The fill method runs before the panel is activated, so the panel appears already
			// showing current values.
			fill_SHOP_ITEMS();
			button_1items.animation.Play("button_select");		
			ITEMS.SetActiveRecursively(true);
		}
		//--------------------------------------
		if(panel == 2){
			fill_SHOP_MOSTWANTED();
			button_2mostwanted.animation.Play("button_select");		
			MOSTWANTED.SetActiveRecursively(true);
		}
		//--------------------------------------
		if(panel == 3){
			fill_SHOP_UPGRADES();
			button_3upgrades.animation.Play("button_select");	
			UPGRADES.SetActiveRecursively(true);
		}
		//--------------------------------------
		if(panel == 4){
			fill_SHOP_GIFT();
			button_4gift.animation.Play("button_select");	
			GIFT.SetActiveRecursively(true);
		}
		//--------------------------------------
		if(panel == 5){
			fill_SHOP_STORE();
			button_5buyMoney.animation.Play("button_select");	
			STORE.SetActiveRecursively(true);
		}
		// The 0.1 s wait before clearing _buttonPressed is the debounce that buy_IAP depends on.
		yield return new WaitForSeconds(0.1f);
		_buttonPressed = false;
	}
	
	//###########################################################################################################
	// CHECKS THE GAMEOBJECT PARENT
	//###########################################################################################################	
	public void checkParent(){		
		//--------------------------------------
		if(_GameManager.GUI_Window_GameOver != null)
		if(_GameManager.GUI_Window_GameOver.active){
			// Every one of the four windows found active is hidden. If several are active, the
			// later test wins as thisParent, in the order game over, paused, home, car shop. Only
			// that last one is brought back by OnDisable.
			thisParent = _GameManager.GUI_Window_GameOver;
			_GameManager.GUI_Window_GameOver.SetActiveRecursively(false);
		}
		//--------------------------------------
		if(_GameManager.GUI_Window_Paused != null)
		if(_GameManager.GUI_Window_Paused.active){
			thisParent = _GameManager.GUI_Window_Paused;
			_GameManager.GUI_Window_Paused.SetActiveRecursively(false);
		}
		//--------------------------------------
		if(_GameManager.GUI_Window_HOME != null)
		if(_GameManager.GUI_Window_HOME.active){
			thisParent = _GameManager.GUI_Window_HOME;
			_GameManager.GUI_Window_HOME.SetActiveRecursively(false);
		}
		//--------------------------------------
		if(_GameManager.GUI_Window_CARSHOP != null)
		if(_GameManager.GUI_Window_CARSHOP.active){
			thisParent = _GameManager.GUI_Window_CARSHOP;
			_GameManager.GUI_Window_CARSHOP.SetActiveRecursively(false);
		}
	}
	
	//###########################################################################################################
	// CLOSE WINDOW
	//###########################################################################################################	
	public IEnumerator Close(){		
		// Saves before the delay, then waits 0.5 s so the click animation can play. Deactivating
		// the window afterwards triggers OnDisable, which restores the previous window.
		_GameManager.SaveGame();
		_GameManager.effectManager.playButtonTouch();
		button_close.animation.Play("button_click");
		yield return new WaitForSeconds(0.5f);
		this.gameObject.SetActiveRecursively(false);
	}
	
	//###########################################################################################################
	// GET THE RIGHT PRICE
	//###########################################################################################################	
	public int getPowerupPrice(int current){
		// Prices the next 5-unit step of a power-up from its current maximum: 10 costs 1000, 15
		// costs 3000, 20 costs 6000 and 25 costs 10000. Any other value, the cap of 30 included,
		// gives 0, which buy_UPGRADE treats as not for sale and fill_SHOP_UPGRADES shows as a
		// blank price.
		int _price = 0;
		if(current == 10){ _price = 1000; }
		if(current == 15){ _price = 3000; }	
		if(current == 20){ _price = 6000; }	
		if(current == 25){ _price = 10000; }	
		return _price;
	}	
	
	//===========================================================================================================	
	public int getGasolinePrice(int current){
		// Gasoline follows the same scheme in 10-unit steps: 15, 25, 35 and 45 cost 1000, 3000,
		// 6000 and 10000. The value 55 and any value off the steps give 0.
		int _price = 0;
		if(current == 15){ _price = 1000; }			
		if(current == 25){ _price = 3000; }	
		if(current == 35){ _price = 6000; }	
		if(current == 45){ _price = 10000; }	
		return _price;
	}	
	
	//###########################################################################################################
	// BUY ITEM
	//###########################################################################################################	
	public IEnumerator buy_ITEM(int item){
		//------------------------------------		
		if(ITEMS.gameObject.active){
			//--------------------------------
			int price = 0;
			//--------------------------------
			if(item == 1){//NITRO
				//--------------------------------
				Color _color = ITEMS_item1_touch.color;
				// buy_ITEM does nothing unless the items panel is active. The pressed overlay is
				// raised to alpha 0.35 for 0.1 s and then set back to 0, giving feedback before
				// any dialog appears. Color is a struct, so it is read, changed and written back
				// each time.
				_color.a = 0.35f;
				ITEMS_item1_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = ITEMS_item1_touch.color;
				_color.a = 0;
				ITEMS_item1_touch.color = _color;	
				//--------------------------------
				if(_GameManager.NITRO_TIMES < 9){
					price = 500;						
					//---------------------------------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						// language 0 selects the Portuguese text and any other value the English
						// text. The Confirm coroutine is awaited, so confirmOption already holds
						// the player's choice when it is read below.
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Comprar o Nitro?","Você gostaria de Comprar um \n Nitro?\n(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Buy Nitro?","Do you want to buy \n Nitro?\n(This costs virtual money)","Buy","Cancel"));
						}
						// The purchase goes ahead only when confirmOption returns 1. Any other
						// answer leaves both the count and the coins unchanged.
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.NITRO_TIMES++;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						// The suggestion starts in its own coroutine and is not awaited. buy_ITEM
						// goes on to redraw the panel while the suggestion's alert is still open.
						StartCoroutine (buyMoneySugestion(price));					
					}				
				}else{
					if(_GameManager.language == 0){
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Comprar o Nitro?","Você só pode usar 9 Nitros \n em uma corrida"));
					}else{
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Buy Nitro?","You can use only 9 Nitros \n in one Race"));
					}
				}	
			}
			//--------------------------------
			if(item == 2){//REPAIR
				//--------------------------------
				Color _color = ITEMS_item2_touch.color;
				_color.a = 0.35f;
				ITEMS_item2_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = ITEMS_item2_touch.color;
				_color.a = 0;
				ITEMS_item2_touch.color = _color;	
				//--------------------------------
				if(_GameManager.REPAIR_TIMES < 9){
					// Repair costs 2000 per charge and uses the same stack limit of 9 as nitro.
					price = 2000;						
					//---------------------------------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Comprar o Conserto?","Você gostaria de comprar um \n Conserto?\n(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Buy Repair?","Do you want to buy \n Repair?\n(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.REPAIR_TIMES++;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						StartCoroutine (buyMoneySugestion(price));	
					}			
				}else{
					if(_GameManager.language == 0){
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Comprar o Conserto?","Você só pode usar 9 Consertos \n em uma corrida"));
					}else{
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Buy Repair?","You can use only 9 Repairs \n in one Race"));
					}
				}	
			}

			//--------------------------------
			if(item == 3){//DOUBLE_MONEY
				//--------------------------------
				Color _color = ITEMS_item3_touch.color;
				_color.a = 0.35f;
				ITEMS_item3_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = ITEMS_item3_touch.color;
				_color.a = 0;
				ITEMS_item3_touch.color = _color;	
				//--------------------------------
				if(_GameManager.CASH_DOUBLER == 1){
					price = 30000;
					//---------------------------------------------------			
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Comprar Duplic Dinheiro?","Você gostaria de comprar o \n Duplicador de Dinheiro?\n(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Buy Cash Doubler?","Do you want to buy \n Cash Doubler?\n(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.CASH_DOUBLER = 2;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						 StartCoroutine (buyMoneySugestion(price));							
					}
				}
			}
			
			//--------------------------------
			if(item == 4){//x5_MULTIPLIER
				//--------------------------------
				Color _color = ITEMS_item4_touch.color;
				_color.a = 0.35f;
				ITEMS_item4_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = ITEMS_item4_touch.color;
				_color.a = 0;
				ITEMS_item4_touch.color = _color;	
				//--------------------------------
				if(_GameManager.X5_MULTIPLIER == 1){
					price = 6000;
					//---------------------------------------------------	
					//TEST PLAYER MONEY					
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Comprar Multiplicador 5x?","Você gostaria de comprar um \n Multiplicador 5x?\n(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Buy x5 Multiplier?","Do you want to buy \n x5 Multiplier?\n(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.X5_MULTIPLIER = 5;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						 StartCoroutine (buyMoneySugestion(price));							
					}
				}else{
					if(_GameManager.language == 0){
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Comprar o Multiplicador x5?","Você só pode usar um Multiplicador 5x\n em uma corrida"));
					}else{
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Buy x5 Multiplier?","You can use only one x5 Multiplier\n in one Race"));
					}
				}	
			}
			//---------------------------------------------------
			StartCoroutine(openSubPanel(1));
		}														
	}
	
	//###########################################################################################################
	// MOST WANTED
	//###########################################################################################################	
	public IEnumerator buy_MOSTWANTED(int item){
		//------------------------------------		
		if(MOSTWANTED.gameObject.active){

			// Every promotion costs 20000. Slot n moves the rank from 6 − n to 5 − n, and only
			// when the current rank is exactly 6 − n. A rank still above that gets an alert naming
			// the rank needed, a rank already below it gets no response, and the flash plays only
			// when the rank matches.
			int price = 20000;
			//--------------------------------4 > 5
			if(item == 1){
				if(_GameManager.MOSTWANTED == 5){
					//--------------------------------
					Color _color = MOSTWANTED_item1_touch.color;
					_color.a = 0.35f;
					MOSTWANTED_item1_touch.color = _color;
					yield return new WaitForSeconds (0.1f);			
					_color = MOSTWANTED_item1_touch.color;
					_color.a = 0;
					MOSTWANTED_item1_touch.color = _color;	
					//--------------------------------
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Promover?","Você gostaria de ser o \n Mais Procurado número 4?\n(Isto custa dinheiro virtual)","Sim","Não"));							
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade?","Do you want to be the \n Most Wanted number 4?\n(This costs virtual money)","Yes","No"));							
						}						
						if(_GameManager.MsgBox.confirmOption() == 1){							
							_GameManager.MOSTWANTED = 4;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;								
							//------------------------------------------------							
							PlayerPrefs.SetInt ("ACH_Most_Wanted_4", 1);									
							_GameManager.GAMECENTER.ACH_Most_Wanted_4 = true;
							_GameManager.GAMECENTER.newAchievement(19);
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS	
						StartCoroutine (buyMoneySugestion(price));									
					}				
				}
				// This alert is the only reply for a rank above 5 on slot 1. The later slots use
				// the same pattern with their own required ranks.
				if(_GameManager.MOSTWANTED > 5){
					if(_GameManager.language == 0){
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Promover?","Você precisa ser o\n Mais Procurado número 5\npara comprar este item"));
					}else{
						yield return StartCoroutine(_GameManager.MsgBox.Alert("Upgrade?","You need to be the \n Most Wanted number 5\nto buy this item"));
					}
				}
				
				
			}
			//--------------------------------3 > 4
			if(item == 2 && _GameManager.MOSTWANTED != 3){
			
				if(_GameManager.MOSTWANTED == 4){
					//--------------------------------
					Color _color = MOSTWANTED_item2_touch.color;
					_color.a = 0.35f;
					MOSTWANTED_item2_touch.color = _color;
					yield return new WaitForSeconds (0.1f);			
					_color = MOSTWANTED_item2_touch.color;
					_color.a = 0;
					MOSTWANTED_item2_touch.color = _color;	
					//--------------------------------
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Promover?","Você gostaria de ser o \n Mais Procurado número 3?\n(Isto custa dinheiro virtual)","Sim","Não"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade?","Do you want to be the \n Most Wanted number 3?\n(This costs virtual money)","Yes","No"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){					
							_GameManager.MOSTWANTED = 3;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;								
							//------------------------------------------------							
							PlayerPrefs.SetInt ("ACH_Most_Wanted_3", 1);									
							_GameManager.GAMECENTER.ACH_Most_Wanted_3 = true;
							_GameManager.GAMECENTER.newAchievement(20);
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS	
						StartCoroutine (buyMoneySugestion(price));							
					}				
				}
				if(_GameManager.MOSTWANTED > 4){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Promover?","Você precisa ser o\n Mais Procurado número 4\npara comprar este item"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Upgrade?","You need to be the \n Most Wanted number 4\nto buy this item"));
						}
				}
			}
			//--------------------------------2 > 3
			if(item == 3 && _GameManager.MOSTWANTED != 2){
			
				if(_GameManager.MOSTWANTED == 3){
					//--------------------------------
					Color _color = MOSTWANTED_item3_touch.color;
					_color.a = 0.35f;
					MOSTWANTED_item3_touch.color = _color;
					yield return new WaitForSeconds (0.1f);			
					_color = MOSTWANTED_item3_touch.color;
					_color.a = 0;
					MOSTWANTED_item3_touch.color = _color;	
					//--------------------------------
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Promover?","Você gostaria de ser o \n Mais Procurado número 2?\n(Isto custa dinheiro virtual)","Sim","Não"));							
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade?","Do you want to be the \n Most Wanted number 2?\n(This costs virtual money)","Yes","No"));							
						}
						if(_GameManager.MsgBox.confirmOption() == 1){						
							_GameManager.MOSTWANTED = 2;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;								
							//------------------------------------------------							
							PlayerPrefs.SetInt ("ACH_Most_Wanted_2", 1);									
							_GameManager.GAMECENTER.ACH_Most_Wanted_2 = true;
							_GameManager.GAMECENTER.newAchievement(21);
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS	
						StartCoroutine (buyMoneySugestion(price));									
					}				
				}
				if(_GameManager.MOSTWANTED > 3){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Promover?","Você precisa ser o\n Mais Procurado número 3\npara comprar este item"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Upgrade?","You need to be the \n Most Wanted number 3\nto buy this item"));
						}
				}
			}
			//--------------------------------1 > 2
			if(item == 4 && _GameManager.MOSTWANTED != 1){
			
				if(_GameManager.MOSTWANTED == 2){
					//--------------------------------
					Color _color = MOSTWANTED_item4_touch.color;
					_color.a = 0.35f;
					MOSTWANTED_item4_touch.color = _color;
					yield return new WaitForSeconds (0.1f);			
					_color = MOSTWANTED_item4_touch.color;
					_color.a = 0;
					MOSTWANTED_item4_touch.color = _color;	
					//--------------------------------
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Promover?","Você gostaria de ser o \n Mais Procurado número 1?\n(Isto custa dinheiro virtual)","Sim","Não"));							
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade?","Do you want to be the \n Most Wanted number 1?\n(This costs virtual money)","Yes","No"));							
						}
						if(_GameManager.MsgBox.confirmOption() == 1){					
							_GameManager.MOSTWANTED = 1;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;								
							//------------------------------------------------							
							PlayerPrefs.SetInt ("ACH_The_Most_Wanted", 1);									
							_GameManager.GAMECENTER.ACH_The_Most_Wanted = true;
							_GameManager.GAMECENTER.newAchievement(22);
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS	
						StartCoroutine (buyMoneySugestion(price));									
					}				
				}
				if(_GameManager.MOSTWANTED > 2){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Promover?","Você precisa ser o\n Mais Procurado número 2\npara comprar este item"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Alert("Upgrade?","You need to be the \n Most Wanted number 2\nto buy this item"));
						}
				}
			}	
			//-----------------------------			
			PlayerPrefs.Save();
			// PlayerPrefs is saved whatever the outcome, which writes any achievement key set
			// above, and then the rank panel is redrawn.
			StartCoroutine(openSubPanel(2));						
		}
	}		
		
	//###########################################################################################################
	// UPGRADES
	//###########################################################################################################	
	public IEnumerator buy_UPGRADE(int item){
		//------------------------------------		
		if(UPGRADES.gameObject.active){
			//--------------------------------
			int price = 0;
			//--------------------------------
			if(item == 1 && _GameManager.NITRO_TIME_MAX < 30){
				//--------------------------------
				Color _color = UPGRADES_item1_touch.color;
				// Each upgrade first checks its cap, 30 for the three power-ups and 55 for
				// gasoline, so a maxed row gives no feedback at all. A confirmed step adds 5 to a
				// power-up maximum or 10 to gasoline. Example: MAGNET_TIME_MAX 15 costs 3000 and
				// becomes 20, whose next step costs 6000.
				_color.a = 0.35f;
				UPGRADES_item1_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = UPGRADES_item1_touch.color;
				_color.a = 0;
				UPGRADES_item1_touch.color = _color;	
				//--------------------------------
				price = getPowerupPrice((int)_GameManager.NITRO_TIME_MAX);
				if(price > 0){
					//-----------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Atualizar o Nitro?","Você gostaria de atualizar seu Nitro?\n(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade Nitro?","Do you want to upgrade your Nitro?\n(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.NITRO_TIME_MAX = _GameManager.NITRO_TIME_MAX + 5;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						 StartCoroutine (buyMoneySugestion(price));					
					}
				}						
			}			
			//--------------------------------
			if(item == 2 && _GameManager.MAGNET_TIME_MAX < 30){
				//--------------------------------
				Color _color = UPGRADES_item2_touch.color;
				_color.a = 0.35f;
				UPGRADES_item2_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = UPGRADES_item2_touch.color;
				_color.a = 0;
				UPGRADES_item2_touch.color = _color;	
				//--------------------------------
				price = getPowerupPrice((int)_GameManager.MAGNET_TIME_MAX);
				if(price > 0){
					//-----------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Atualizar o Imã?","Você gostaria de atualizar seu Imã?\n"+"(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade Magnet?","Do you want to upgrade your Magnet?\n"+"(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.MAGNET_TIME_MAX = _GameManager.MAGNET_TIME_MAX + 5;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						 StartCoroutine (buyMoneySugestion(price));			
					}
				}						
			}			
			//--------------------------------
			if(item == 3 && _GameManager.X2_TIME_MAX < 30){
				//--------------------------------
				Color _color = UPGRADES_item3_touch.color;
				_color.a = 0.35f;
				UPGRADES_item3_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = UPGRADES_item3_touch.color;
				_color.a = 0;
				UPGRADES_item3_touch.color = _color;	
				//--------------------------------
				price = getPowerupPrice((int)_GameManager.X2_TIME_MAX);
				if(price > 0){
					//-----------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Atualizar o Multiplicador 2x?","Você gostaria de atualizar seu\nMultiplicador 2x?\n"+"(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade 2x Multiplier?","Do you want to upgrade your\n2x Multiplier?\n"+"(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.X2_TIME_MAX = _GameManager.X2_TIME_MAX + 5;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						StartCoroutine (buyMoneySugestion(price));			
					}
				}						
			}			
			//--------------------------------
			if(item == 4 && _GameManager.GASOLINE_MAX < 55){
				//--------------------------------
				Color _color = UPGRADES_item4_touch.color;
				_color.a = 0.35f;
				UPGRADES_item4_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = UPGRADES_item4_touch.color;
				_color.a = 0;
				UPGRADES_item4_touch.color = _color;	
				//--------------------------------
				price = getGasolinePrice((int)_GameManager.GASOLINE_MAX);
				if(price > 0){
					//------------------------------------------------
					//TEST PLAYER MONEY
					if(_GameManager.gameMONEY >= price){
						if(_GameManager.language == 0){
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Atualizar a Gasolina?","Você gostaria de iniciar o Jogo\n"+"com mais Gasolina?\n"+"(Isto custa dinheiro virtual)","Comprar","Cancelar"));
						}else{
							yield return StartCoroutine(_GameManager.MsgBox.Confirm("Upgrade Gasoline?","Do you want to start the game \n"+"with more Gasoline?\n "+"(This costs virtual money)","Buy","Cancel"));
						}
						if(_GameManager.MsgBox.confirmOption() == 1){
							_GameManager.GASOLINE_MAX = _GameManager.GASOLINE_MAX + 10;
							_GameManager.gameMONEY = _GameManager.gameMONEY - price;
						}
					}else{//SUGGEST TO BUY MORE GOLD COINS						
						StartCoroutine (buyMoneySugestion(price));			
					}
				}						
			}			
			//--------------------------------			
			StartCoroutine(openSubPanel(3));						
		}
	}	
	
	//###########################################################################################################
	// GET GIFT
	//###########################################################################################################	
	public IEnumerator get_GIFT(int item){
		//------------------------------------		
		if(GIFT.gameObject.active){
			//-----------------------------		
			//WEBSITE -----------------------------
			if(item == 1 && !_GameManager.GIFT_PriviNorSite){
				//--------------------------------
				Color _color = GIFT_item1_touch.color;
				// Each gift can be claimed once, since the branch runs only while its flag is
				// false. After the flash, a web request tests the connection. On success the page
				// opens, the money effect plays 0.6 s later, the flag is set and 500 coins are
				// added.
				_color.a = 0.35f;
				GIFT_item1_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = GIFT_item1_touch.color;
				_color.a = 0;
				GIFT_item1_touch.color = _color;
				//--------------------------------
				yield return StartCoroutine(checkConnection("http://www.studio.example/busted/score.aspx"));
				if(CONNECTION){
					Application.OpenURL("http://www.studio.example");
					yield return new WaitForSeconds (0.6f);
					_GameManager.effectManager.powerUp_MoneyPack(); 
					_GameManager.GIFT_PriviNorSite = true;
					_GameManager.gameMONEY = _GameManager.gameMONEY + 500;			
				}else{
					// When the connection fails, the flag stays false, so the same gift can be
					// tried again later.
					_GameManager.MsgBox.alertConnectionError("Studio Website");
				}
			}
			//FACEBOOK -----------------------------
			if(item == 2 && !_GameManager.GIFT_FacebookLike){
				//--------------------------------
				Color _color = GIFT_item2_touch.color;
				_color.a = 0.35f;
				GIFT_item2_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = GIFT_item2_touch.color;
				_color.a = 0;
				GIFT_item2_touch.color = _color;	
				//--------------------------------
				yield return StartCoroutine(checkConnection("http://graph.facebook.com/4"));
				// The other three gifts follow the same steps with their own test address, page
				// and flag.
				if(CONNECTION){
					Application.OpenURL("http://www.facebook.example/playBUSTED");
					yield return new WaitForSeconds (0.6f);
					_GameManager.effectManager.powerUp_MoneyPack(); 
					_GameManager.GIFT_FacebookLike = true;
					_GameManager.gameMONEY = _GameManager.gameMONEY + 500;
				}else{
					_GameManager.MsgBox.alertConnectionError("Facebook");
				}
			}
			//TWITTER -----------------------------
			if(item == 3 && !_GameManager.GIFT_TwitterFollow){
				//--------------------------------
				Color _color = GIFT_item3_touch.color;
				_color.a = 0.35f;
				GIFT_item3_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = GIFT_item3_touch.color;
				_color.a = 0;
				GIFT_item3_touch.color = _color;		
				//--------------------------------
				yield return StartCoroutine(checkConnection("http://www.twitter.com/"));
				if(CONNECTION){
					Application.OpenURL("https://twitter.example/playBUSTED");
					yield return new WaitForSeconds (0.6f);
					_GameManager.effectManager.powerUp_MoneyPack(); 
					_GameManager.GIFT_TwitterFollow = true;
					_GameManager.gameMONEY = _GameManager.gameMONEY + 500;
				}else{
					_GameManager.MsgBox.alertConnectionError("Twitter");
				}
			}
			//YOUTUBE -----------------------------
			if(item == 4 && !_GameManager.GIFT_YoutubeSubscribe){
				//--------------------------------
				Color _color = GIFT_item4_touch.color;
				_color.a = 0.35f;
				GIFT_item4_touch.color = _color;
				yield return new WaitForSeconds (0.1f);			
				_color = GIFT_item4_touch.color;
				_color.a = 0;
				GIFT_item4_touch.color = _color;	
				//--------------------------------
				yield return StartCoroutine(checkConnection("http://www.youtube.example/studiochannel"));
				if(CONNECTION){
					Application.OpenURL("http://www.youtube.example/studiochannel");
					yield return new WaitForSeconds (0.6f);
					_GameManager.effectManager.powerUp_MoneyPack(); 
					_GameManager.GIFT_YoutubeSubscribe = true;
					_GameManager.gameMONEY = _GameManager.gameMONEY + 500;
				}else{
					_GameManager.MsgBox.alertConnectionError("You Tube");
				}
			}
			//---------------------------------------------------
			StartCoroutine(openSubPanel(4));
		}
	}	
	
	//###########################################################################################################
	// MONEY TOP SUGGESTION	
	//###########################################################################################################
	public IEnumerator buyMoneySugestion(int price){
		//-----------------		
		int needed_Money = price - _GameManager.gameMONEY;
		//-----------------		
		int moneyPack_selected = 0;
		// Picks the smallest coin pack that covers the shortfall, testing the limits from low to
		// high. Once moneyPack_selected is set, the later tests are skipped. Example: price 30000
		// with 5000 coins leaves a shortfall of 25000, which fails the 10000 test and picks the
		// 40000 pack, store item 2.
		string moneyPack_price = "N/A";
		int item_selected = 0;
		//-----------------		
		if(needed_Money < 10000 && moneyPack_selected == 0){
			moneyPack_selected = 10000;
			moneyPack_price = _GameManager.TIER_1;
			item_selected = 1;
		}
		if(needed_Money < 40000 && moneyPack_selected == 0){
			moneyPack_selected = 40000;
			moneyPack_price = _GameManager.TIER_3;
			item_selected = 2;
		}
		if(needed_Money < 80000 && moneyPack_selected == 0){
			moneyPack_selected = 80000;
			moneyPack_price = _GameManager.TIER_5;
			item_selected = 3;
		}	
		// A shortfall of 500000 or more matches none of the tests, so item_selected stays 0, and
		// buy_IAP picks no pack for 0.
		if(needed_Money < 500000 && moneyPack_selected == 0){
			moneyPack_selected = 500000;
			moneyPack_price = _GameManager.TIER_20;
			item_selected = 4;
		}
		//-----------------		
		if(_GameManager.language == 0){
			// The alert is awaited, so the store flow begins only after the player closes it. The
			// amount shown is recomputed from the current coins.
			yield return StartCoroutine(_GameManager.MsgBox.Alert("Moedas Insuficientes!","Você precisa de mais "+(price - _GameManager.gameMONEY)+" moedas"+"\n para poder adquirir este item."));
		}else{
			yield return StartCoroutine(_GameManager.MsgBox.Alert("Not enough coins!","You need "+(price - _GameManager.gameMONEY)+" more coins"+"\n to get this item."));
		}
		// Passing suggestion true lets buy_IAP run even though the store panel is hidden.
		StartCoroutine(buy_IAP( item_selected, true));						
	}
	
	//###########################################################################################################
	// BUY MONEY	
	//###########################################################################################################
	public IEnumerator buy_IAP(int item, bool suggestion){
		// Runs when the store panel is active or when called from buyMoneySugestion; _visible is
		// simply the constant true used in that comparison. A purchase also needs TIER_1 and
		// TIER_5 to differ from "N/A". Items 1 to 4 flash their store row for 0.2 s and set
		// item_code, which is also the number of coins credited.
		bool _visible = true;
		//------------------------------------		
		if(STORE.gameObject.active == _visible || suggestion == _visible){
			//-----------------		
			int item_code = 0;
			//-----------------		
			if(_GameManager.TIER_1 != "N/A" && _GameManager.TIER_5 != "N/A"){
				//------------------------	
				if(item == 1 && !_buttonPressed){
					//-----------------
					float _opacity = 0.35f;
					Color _color = STORE_item1_touch.color;
					_color.a = _opacity;
					STORE_item1_touch.color = _color;
					yield return new WaitForSeconds (0.2f);			
					// An int 0 is assigned to the float alpha, so the overlay goes fully
					// transparent, as in the other flashes.
					int _opacity2 = 0;
					_color = STORE_item1_touch.color;
					_color.a = _opacity2;
					STORE_item1_touch.color = _color;	
					//-----------------
					item_code = 10000;
				}
				//------------------------	
				if(item == 2 && !_buttonPressed){
					//-----------------
					float _opacity = 0.35f;
					Color _color = STORE_item2_touch.color;
					_color.a = _opacity;
					STORE_item2_touch.color = _color;
					yield return new WaitForSeconds (0.2f);			
					int _opacity2 = 0;
					_color = STORE_item2_touch.color;
					_color.a = _opacity2;
					STORE_item2_touch.color = _color;	
					//-----------------
					item_code = 40000;
				}
				//------------------------	
				if(item == 3 && !_buttonPressed){
					//-----------------
					float _opacity = 0.35f;
					Color _color = STORE_item3_touch.color;
					_color.a = _opacity;
					STORE_item3_touch.color = _color;
					yield return new WaitForSeconds (0.2f);			
					int _opacity2 = 0;
					_color = STORE_item3_touch.color;
					_color.a = _opacity2;
					STORE_item3_touch.color = _color;	
					//-----------------
					item_code = 80000;
				}
				//------------------------	
				if(item == 4 && !_buttonPressed){
					//-----------------
					float _opacity = 0.35f;
					Color _color = STORE_item4_touch.color;
					_color.a = _opacity;
					STORE_item4_touch.color = _color;
					yield return new WaitForSeconds (0.2f);			
					int _opacity2 = 0;
					_color = STORE_item4_touch.color;
					_color.a = _opacity2;
					STORE_item4_touch.color = _color;	
					//-----------------
					item_code = 500000;
				}
				//-----------------
				if(item_code > 0){
					// The flag is set before crediting, so a repeat tap during the 0.1 s delay in
					// openSubPanel is ignored.
					_buttonPressed = true;				
					//-----------------
					if(Application.platform != RuntimePlatform.IPhonePlayer){								
						//-----------------				
						_GameManager.gameMONEY = _GameManager.gameMONEY + item_code;
						_GameManager.effectManager.powerUp_MoneyPack(); 
					}//---------------
					// Redraws the store panel. After a suggestion this also switches the view from
					// the panel the player was on to the store.
					StartCoroutine(openSubPanel(5));	
				}
			}else{
				// The alert is not awaited, and _buttonPressed is cleared at once, so the store
				// stays responsive.
				StartCoroutine(_GameManager.MsgBox.Alert("Purchases","In App Purchases is not\navailable yet"));
				_buttonPressed = false;
			}
		}
	}
	
	//###########################################################################################################
	// CHECKS IF THE DEVICE IS CONNECTED TO THE INTERNET
	//###########################################################################################################	
	public IEnumerator checkConnection(string url){
		// Sets the shared CONNECTION field rather than returning a value, so callers must yield on
		// this coroutine before reading it. The response body is ignored; only whether the request
		// reported an error matters.
		WWW www = new WWW(url);
		yield return www;
		// Any error, including an unreachable host, counts as no connection; a request that
		// finishes without an error counts as connected.
		if(www.error != null){
			CONNECTION = false;			
		}else{
			CONNECTION = true;
		}
	}
}
