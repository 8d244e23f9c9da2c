/*
 * Drives a four-slot menu UI: a left panel, a right panel, a full window and an overlap window.
 * Each slot is tracked by a name string plus the GameObject instantiated from the prefab that
 * GetPrefabFromName picks for that name. ToggleWindowPanel opens, replaces or closes slots, then
 * records a (window, left, right) triple through AddBreadcrumbs so that a later "Back" call can
 * pop to the previous layout. Finally it switches the HUD, cursor lock, input pause and
 * multiplayer overlays to match whether anything is open. Scene 0 is treated as the title screen
 * with a sliding menu, and higher scene indexes as gameplay.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuManager : MonoBehaviour {

	/// <summary>
	/// Prefabs chosen by name in GetPrefabFromName; an unassigned one makes its name open nothing,
	/// because callers skip a null prefab.
	/// </summary>
	public GameObject LanguagePanelPrefab;
	public GameObject InventoryPanelPrefab;
	public GameObject ItemInventoryPanelPrefab;
	public GameObject EquipPanelPrefab;
	public GameObject ConfigWindowPrefab;
	public GameObject ShopWindowPrefab;
	public GameObject StatsWindowPrefab;
	public GameObject ItemDetailsPrefabLeft;
	public GameObject ItemDetailsPrefabRight;
	public GameObject ItemInventoryItemDetailsPrefab;
	public GameObject CraftingItemDetailsPrefab;
	public GameObject EquipItemDetailsPrefab;
	public GameObject SmithingItemDetailsPrefab;
	public GameObject BrewingItemDetailsPrefab;
	public GameObject ConfirmDropItemPrefab;
	public GameObject TaskWindowPrefab;
	public GameObject ConfirmGameExitPrefab;
	public GameObject CraftingPanelPrefab;
	public GameObject SmithingPanelPrefab;
	public GameObject BrewingPanelPrefab;
	public GameObject InGameMainMenuPrefab;
	public GameObject InGameMainMenuFreePrefab;
	public GameObject StartSinglePlayerPrefab;
	public GameObject CreateNewSinglePlayerPrefab;
	public GameObject GenderSelectPanel;
	public GameObject ContactPrefab = null;
	public GameObject DeathScreenPrefab = null;
	public GameObject WinScreenPrefab = null;
	public GameObject UpdatesScreenPrefab = null;
	public GameObject RedeemKeyPrefab = null;
	public GameObject ScopesPrefab = null;

	/// <summary>
	/// Live instances for each slot; destroyed and replaced as the matching name string changes.
	/// </summary>
	public GameObject LeftPanelObject = null;
	public GameObject RightPanelObject = null;
	public GameObject WindowObject = null;
	public GameObject OverlapWindowObject = null;

	/// <summary>
	/// Name of what each slot shows; an empty string means the slot is closed, and these strings,
	/// not the objects, decide every open or close branch.
	/// </summary>
	public string LeftPanelString = string.Empty;
	public string RightPanelString = string.Empty;
	public string WindowString = string.Empty;
	public string OverlapWindowString = string.Empty;

	public Texture2D configIconTexture = null;
	public Texture2D backIconTexture = null;

	private float _timeLast = 0f;
	
	/// <summary>
	/// Flat list of triples in the order window, left, right; the newest layout is the last three
	/// entries.
	/// </summary>
	private List<string> breadcrumbsLastWindowPanels = null;

	private ThirdPersonUserControl userInputControl;

	/// <summary>
	/// True when the window, left or right slot is open; an overlap window alone does not count.
	/// </summary>
	public bool anyWindowOpen = false;

	public string selectedInventoryItemCellName = string.Empty;

	public GameObject AndroidController = null, CrosshairObject = null, PcController = null, MinimapObject = null;

	GameNetworking multiplayerNetworking;

	public GameObject coordsObject = null;
	public GameObject chatObject = null;
	public GameObject playerLeftText = null;
	public GameObject timeLeftText = null;
	
	void Awake () {
		
		// Seeds one all-empty triple so AddBreadcrumbs can always read the last two entries, and
		// so Back from the first layout restores an empty one.
		breadcrumbsLastWindowPanels = new List<string>();
		
		breadcrumbsLastWindowPanels.Add(string.Empty);
		breadcrumbsLastWindowPanels.Add(string.Empty);
		breadcrumbsLastWindowPanels.Add(string.Empty);

		// In gameplay scenes, shows the crosshair when the selected item is a Longbow or Composite
		// bow, and locks the cursor on non-handheld devices.
		if(Application.loadedLevel > 0){
		
			if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Longbow" || InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Composite bow"){
			
				CrosshairObject.SetActive(true);
			
			}

			if(SystemInfo.deviceType != DeviceType.Handheld){

				Screen.lockCursor = true;

			}
			
		}
		
	}
	
	void Start(){

		// multiplayerNetworking stays null without a MULTIPLAYER object, which makes the overlay
		// step at the end of ToggleWindowPanel do nothing.
		if(GameObject.Find ("MULTIPLAYER") != null)
		{
			multiplayerNetworking = GameObject.Find ("MULTIPLAYER").GetComponent<GameNetworking>();
		}

		if(GameObject.FindWithTag("Player") != null){

			userInputControl = GameObject.FindWithTag("Player").GetComponent<ThirdPersonUserControl>();

		}
		
	}
	
	/// <summary>
	/// Single entry point for UI changes. "Back" restores the previous breadcrumb. A non-empty
	/// window name clears both panels and the overlap, then toggles the window: it opens into an
	/// empty slot, closes on the same name and replaces on a different one. An empty window name
	/// applies the panel names instead, and an empty panel name leaves that panel unchanged. The
	/// overlap name is handled last in every case, with the same toggle rule as the window.
	/// </summary>
	public void ToggleWindowPanel(string _leftPanelString, string _rightPanelString, string _windowString, string _overlapWindowString){

		if (_windowString == "Back") {

			if(Application.loadedLevelName == "Titlescreen" && PhotonNetwork.connected)
			{
				PhotonNetwork.Disconnect();
			}

			// While an ItemInventoryPanel exists, calls ChangeObjectUsingBusyStatus with false for
			// all targets on the object named by CurrentSelectedObjectName in ClientMemory.
			if(GameObject.FindWithTag("ItemInventoryPanel") != null){
				GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().ChangeObjectUsingBusyStatus(PhotonTargets.All, ClientMemory.GetString("CurrentSelectedObjectName"), false);
			}

			//check if we can go back to main menu
			if (this.LeftPanelString == string.Empty && this.RightPanelString == string.Empty && this.OverlapWindowString == string.Empty && this.WindowString == string.Empty){

				// With every slot empty, Back opens the exit confirmation on the title screen or
				// the in-game main menu elsewhere, then returns before any breadcrumb is touched.
				if(Application.loadedLevel < 1){
				
					this.ToggleWindowPanel(string.Empty, string.Empty, "ConfirmWindowExit", string.Empty);
				
				}else{

					this.ToggleWindowPanel(string.Empty, string.Empty, "GameMainMenu", string.Empty);
					
				}

				return;

			}else{
			
				// Back does nothing while the Death window is showing.
				if(WindowString == "Death"){
				
					return;
				
				}

				// Drops the current layout's triple when an older one exists. Example: [e,e,e,
				// "",Inventory,"", "",Inventory,ItemDetails InventoryRight] goes from 9 to 6
				// entries and targets ("",Inventory,""). With only the seed left (3 entries),
				// nothing is removed and the target is all empty.
				if(breadcrumbsLastWindowPanels.Count > 3){
					
					breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
					breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
					breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
					
				}

				_windowString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 3];
				_leftPanelString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 2];
				_rightPanelString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 1];

				// Slots whose name differs from the target are destroyed and emptied now; matching
				// panels stay as they are, and the recursive call sees them as unchanged.
				if(this.LeftPanelString != string.Empty && this.LeftPanelString != _leftPanelString){

					Destroy(this.LeftPanelObject);
					this.LeftPanelString = string.Empty;
				}

				if(this.RightPanelString != string.Empty && this.RightPanelString != _rightPanelString){

					Destroy(this.RightPanelObject);
					this.RightPanelString = string.Empty;

				}

				if(this.WindowString != string.Empty && this.WindowString != _windowString){

					Destroy(this.WindowObject);
					this.WindowString = string.Empty;

				}

				if(this.OverlapWindowString != string.Empty){

					Destroy(this.OverlapWindowObject);
					this.OverlapWindowString = string.Empty;
					
				}

				// When Inventory stays as the left panel, clears the selected item details in
				// ClientMemory to an empty string and cell -1.
				if(this.LeftPanelString == "Inventory" && _leftPanelString == "Inventory"){

					ClientMemory.Set ("CurrentSelectedItemDetails", string.Empty);
					ClientMemory.Set ("CurrentSelectedItemDetailsCellNum", -1);
					
				}

				// Reopens the target layout. Its triple is now last in the list, so AddBreadcrumbs
				// finds matching panels and adds nothing, which keeps the pop.
				this.ToggleWindowPanel(_leftPanelString, _rightPanelString, _windowString, string.Empty);

			}

		}else if(_windowString != string.Empty){

			// Requesting Death while it is shown returns early; otherwise the same-name rule below
			// would close it.
			if(this.WindowString == "Death" && _windowString == "Death"){

				return;

			}
			
			// Opening a window clears both panels and any overlap first, so a window never shares
			// the screen with them.
			if(this.LeftPanelString != string.Empty){
				
				this.LeftPanelString = string.Empty;
				Destroy(this.LeftPanelObject);
				
			}
			
			if(this.RightPanelString != string.Empty){
				
				this.RightPanelString = string.Empty;
				Destroy(this.RightPanelObject);
				
			}
			
			if(this.OverlapWindowString != string.Empty){
				
				this.OverlapWindowString = string.Empty;
				Destroy(this.OverlapWindowObject);
				
			}
			
			// Empty slot: open. Same name: close. Different name: close, then open the new one.
			if(this.WindowString == string.Empty){
				
				GameObject _newWindow = GetPrefabFromName(_windowString);
				
				if(_newWindow != null){
					
					this.WindowString = _windowString;
					
					// Destroys any leftover object whose name string was already cleared, so only
					// one instance exists in the slot.
					if(this.WindowObject != null){
						
						Destroy(this.WindowObject);
						this.WindowObject = null;
						
					}
					
					// Windows and overlaps spawn at (0, 0, 60.884); panels use other x and y
					// values at the same z.
					this.WindowObject = (GameObject) Instantiate(_newWindow, new Vector3(0f, 0f, 60.884f), Quaternion.identity);

				}
				
			}else if(this.WindowString == _windowString){
				
				this.WindowString = string.Empty;
				Destroy(this.WindowObject);
				
			}else if(this.WindowString != string.Empty){
				
				this.WindowString = string.Empty;
				Destroy(this.WindowObject);
				
				GameObject _newWindow = GetPrefabFromName(_windowString);
				
				if(_newWindow != null){
					
					this.WindowString = _windowString;
					
					if(this.WindowObject != null){
						
						Destroy(this.WindowObject);
						this.WindowObject = null;
						
					}
					
					this.WindowObject = (GameObject) Instantiate(_newWindow, new Vector3(0f, 0f, 60.884f), Quaternion.identity);

				}
				
			}
			
		}else{
			
			// Any panel request closes the open window. A panel whose name already matches is
			// kept, not toggled closed.
			if(_leftPanelString != string.Empty){
				
				if(this.WindowString != string.Empty){
					
					this.WindowString = string.Empty;
					Destroy(this.WindowObject);
					
				}
				
				if(this.LeftPanelString == string.Empty){
					
					GameObject _newPanel = GetPrefabFromName(_leftPanelString);
					
					if(_newPanel != null){
						
						this.LeftPanelString = _leftPanelString;
						
						if(this.LeftPanelObject != null){
							
							Destroy(this.LeftPanelObject);
							this.LeftPanelObject = null;
							
						}
						
						// A left panel spawns at (0.244, 0.421) when the slot was empty, and at
						// (0.252, 0.444) when it replaces another panel.
						this.LeftPanelObject = (GameObject) Instantiate(_newPanel, new Vector3(0.244f, 0.421f, 60.884f), Quaternion.identity);
						
					}
					
				}else if(this.LeftPanelString != string.Empty && this.LeftPanelString != _leftPanelString){
					
					this.LeftPanelString = string.Empty;
					Destroy(this.LeftPanelObject);
					
					GameObject _newPanel = GetPrefabFromName(_leftPanelString);
					
					if(_newPanel != null){
						
						this.LeftPanelString = _leftPanelString;
						
						if(this.LeftPanelObject != null){
							
							Destroy(this.LeftPanelObject);
							this.LeftPanelObject = null;
							
						}
						
						this.LeftPanelObject = (GameObject) Instantiate(_newPanel, new Vector3(0.252f, 0.444f, 60.884f), Quaternion.identity);
						
					}
					
				}
				
			}
			
			if(_rightPanelString != string.Empty){
				
				if(this.WindowString != string.Empty){
					
					this.WindowString = string.Empty;
					Destroy(this.WindowObject);
					
				}
				
				if(this.RightPanelString == string.Empty){
					
					GameObject _newPanel = GetPrefabFromName(_rightPanelString);
					
					if(_newPanel != null){
						
						this.RightPanelString = _rightPanelString;
						
						if(this.RightPanelObject != null){
							
							Destroy(this.RightPanelObject);
							this.RightPanelObject = null;
							
						}
						
						this.RightPanelObject = (GameObject) Instantiate(_newPanel, new Vector3(0.753f, 0.444f, 60.884f), Quaternion.identity);

					}
					
				}else if(this.RightPanelString != string.Empty && this.RightPanelString != _rightPanelString){
					
					this.RightPanelString = string.Empty;
					Destroy(this.RightPanelObject);
					
					GameObject _newPanel = GetPrefabFromName(_rightPanelString);
					
					if(_newPanel != null){
						
						this.RightPanelString = _rightPanelString;
						
						if(this.RightPanelObject != null){
							
							Destroy(this.RightPanelObject);
							this.RightPanelObject = null;
							
						}
						
						this.RightPanelObject = (GameObject) Instantiate(_newPanel, new Vector3(0.753f, 0.444f, 60.884f), Quaternion.identity);

					}
					
				}
				
			}
			
		}

		// Runs after every branch, including Back after its recursive call, and uses the window's
		// toggle rule.
		if(_overlapWindowString != string.Empty){
			
			if(this.OverlapWindowString == string.Empty){
				
				GameObject _newOverlayWindow = GetPrefabFromName(_overlapWindowString);
				
				if(_newOverlayWindow != null){
					
					this.OverlapWindowString = _overlapWindowString;
					
					if(this.OverlapWindowObject != null){
						
						Destroy(this.OverlapWindowObject);
						this.OverlapWindowObject = null;
						
					}
					
					this.OverlapWindowObject = (GameObject) Instantiate(_newOverlayWindow, new Vector3(0f, 0f, 60.884f), Quaternion.identity);

				}
				
			}else if(this.OverlapWindowString == _overlapWindowString){
				
				this.OverlapWindowString = string.Empty;
				Destroy(this.OverlapWindowObject);
				
			}else if(this.OverlapWindowString != string.Empty){
				
				this.OverlapWindowString = string.Empty;
				Destroy(this.OverlapWindowObject);
				
				GameObject _newWindow = GetPrefabFromName(_overlapWindowString);
				
				if(_newWindow != null){
					
					this.OverlapWindowString = _overlapWindowString;
					
					if(this.OverlapWindowObject != null){
						
						Destroy(this.OverlapWindowObject);
						this.OverlapWindowObject = null;
						
					}
					
					this.OverlapWindowObject = (GameObject) Instantiate(_newWindow, new Vector3(0f, 0f, 60.884f), Quaternion.identity);
					
				}
				
			}
			
		}
		
		// Records the requested names even if no prefab was found; for "Back" this returns at
		// once.
		this.AddBreadcrumbs(_windowString, _leftPanelString, _rightPanelString);
		
		// The open state switches gameplay to menu mode: input is paused for scenes above 0. For
		// scenes above 1, the World map objects are hidden while that item is selected. On the
		// title screen the main menus slide closed, and the cursor is unlocked on non-handheld
		// devices.
		if(WindowString != string.Empty || LeftPanelString != string.Empty || RightPanelString != string.Empty){
			
			anyWindowOpen = true;
			
			if(userInputControl != null){
				
				userInputControl.IsAnyWindowOpen = true;
				
			}
			
			if(Application.loadedLevel > 0){
				
				
				GameController.instance.pausedInput = true;
				
			}

			if(Application.loadedLevel > 1){

				if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "World map"){

					GameObject.Find("_Controllers").GetComponent<WeaponController>().WorldMapObject.SetActive(false);
					GameObject.Find("_Controllers").GetComponent<WeaponController>().WorldMapPaperObject.SetActive(false);

				}
				
			}
			
			//slide close if in title
			if(Application.loadedLevel == 0){
				
				GameObject.Find("MainMenus").GetComponent<MainMenuSlider>().SlideClose();
				
			}else{
				
				
			}

			if(SystemInfo.deviceType != DeviceType.Handheld){
				Screen.lockCursor = false;
			}

			// Outside the Death screen, the config button becomes a Back button, both its icon and
			// its window name. Pressing it again therefore pops a breadcrumb.
			if(WindowString != "Death"){
				
				if(GameObject.Find("ConfigBackIcon") != null)
				{
					GameObject.Find("ConfigBackIcon").GetComponent<GUITexture>().texture = this.backIconTexture;
				}					
				
				if(GameObject.Find("Button_Config_Window") != null)
				{
					GameObject.Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window = "Back";
				}
				
				// Win hides the top bar; any other window shows it.
				if(WindowString == "Death" || WindowString == "Win"){
					
					GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible (false);
					
				}else{
					
					GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible (true);
					
				}
				
				// In gameplay scenes the bars, enemy UI, control panel, touch controller and
				// crosshair are hidden. AndroidController has no null check here, so it must be
				// assigned in these scenes.
				if(Application.loadedLevel > 0){
					
					GameController.instance.TogglePausedInput(true);
					
					if(GameObject.Find("BottomBar") != null)
					{
						GameObject.Find("BottomBar").GetComponent<TopPanelEffect>().ToggleVisible(false);
					}					
					
					if(GameObject.Find("TopStatBar") != null)
					{
						GameObject.Find("TopStatBar").GetComponent<TopPanelEffect>().ToggleVisible(false);
					}					
					
					if(GameObject.Find("EnemyStatUI") != null){
						
						GameObject.Find("EnemyStatUI").GetComponent<TopPanelEnemyEffect>().ToggleVisible(false);
						
					}
					
					if(GameObject.Find("ControlPanel") != null)
						GameObject.Find("ControlPanel").GetComponent<TopPanelEffect>().ToggleVisible(false);
					
					AndroidController.SetActive(false);
					
					if(CrosshairObject != null){
						
						CrosshairObject.SetActive(false);
						
					}
					
				}
				
			}
			
		}else{

			// Nothing is open: restores gameplay by reversing the steps above.
			anyWindowOpen = false;

			if(userInputControl != null){
				
				userInputControl.IsAnyWindowOpen = false;

			}
			
			if(Application.loadedLevel == 0){
				
				GameObject.Find("MainMenus").GetComponent<MainMenuSlider>().SlideOpen();
				
			}else if(Application.loadedLevel > 0){

				if(Application.loadedLevel > 1){

					if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "World map"){
						
						GameObject.Find("_Controllers").GetComponent<WeaponController>().WorldMapObject.SetActive(true);
						GameObject.Find("_Controllers").GetComponent<WeaponController>().WorldMapPaperObject.SetActive(true);
						
					}
					
				}
				
				GameController.instance.pausedInput = false;

				// For a Bow or Gun, the crosshair returns only if the camera yaw is within 60
				// degrees of the player's. Example: player 350 and camera 20 give DeltaAngle 30,
				// so it is shown; player 0 and camera 90 give 90, so it stays hidden.
				if(InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemTypeObject == Inventory_Item.InventoryItemType.Bow || InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun){
					 
					float _angle = Mathf.DeltaAngle(GameObject.FindWithTag("Player").transform.rotation.eulerAngles.y, Camera.main.transform.rotation.eulerAngles.y);

					if(_angle > -60f && _angle < 60f){

						CrosshairObject.SetActive(true);
					
					}

				}

				GameController.instance.TogglePausedInput(false);

				// Handheld devices get the touch controller back. Other devices re-enable
				// PcController, which must be assigned, and lock the cursor.
				if(SystemInfo.deviceType == DeviceType.Handheld){

					AndroidController.SetActive(true);

				}else{
				
					PcController.SetActive(true);
					Screen.lockCursor = true;
					
				}
				
				if(GameObject.Find("EnemyStatUI") != null){
					
					GameObject.Find("EnemyStatUI").GetComponent<TopPanelEnemyEffect>().ToggleVisible(false);
					
				}

				if(GameObject.Find("BottomBar") != null){
					
					GameObject.Find("BottomBar").GetComponent<TopPanelEffect>().ToggleVisible(true);
					
				}
				
			}
			
			// Runs in every scene: the config button goes back to its config icon and opens
			// "Config" again.
			if(GameObject.Find("ConfigBackIcon") != null)
			{
				GameObject.Find("ConfigBackIcon").GetComponent<GUITexture>().texture = this.configIconTexture;
			}				
			
			if(GameObject.Find("Button_Config_Window") != null)
			{
				GameObject.Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window = "Config";
			}
			
			if(GameObject.Find("TopBarPanel") != null)
			{
				GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible (false);
			}				
			
			if(GameObject.Find("TopStatBar") != null)
			{
				GameObject.Find("TopStatBar").GetComponent<TopPanelEffect>().ToggleVisible (true);
			}				
			
			if(GameObject.Find("ControlPanel") != null && SystemInfo.deviceType == DeviceType.Handheld)
			{
				GameObject.Find("ControlPanel").GetComponent<TopPanelEffect>().ToggleVisible(true);
			}				
		}

		// In multiplayer, the minimap, coordinates, chat and player-left and time-left texts are
		// hidden while a menu is open and shown when it closes. While spectating they are left
		// unchanged.
		if(multiplayerNetworking != null)
		{
			if(anyWindowOpen)
			{
				if(!multiplayerNetworking.IsSpectating)
				{
					MinimapObject.SetActive(false);
					coordsObject.SetActive(false);
					chatObject.SetActive(false);
					playerLeftText.SetActive(false);
					timeLeftText.SetActive(false);
				}
			}else{
				if(!multiplayerNetworking.IsSpectating)
				{
					MinimapObject.SetActive(true);
					coordsObject.SetActive(true);
					chatObject.SetActive(true);
					playerLeftText.SetActive(true);
					timeLeftText.SetActive(true);
				}
			}
		}
	}

	#region window handling functions

	/// <summary>
	/// Maps a slot name to its prefab field; unknown names return null, and callers then open
	/// nothing. "GameMainMenu" maps to InGameMainMenuFreePrefab.
	/// </summary>
	GameObject GetPrefabFromName(string _name){
		
		GameObject _gameObject;
		
		if(_name == "Config"){
			
			_gameObject = ConfigWindowPrefab;
			
		}else if(_name == "Language"){
			
			_gameObject = LanguagePanelPrefab;

		}else if(_name == "Shop"){
			
			_gameObject = ShopWindowPrefab;

		}else if(_name == "Redeem"){
			
			_gameObject = RedeemKeyPrefab;
			
		}else if(_name == "Scopes"){
			
			_gameObject = ScopesPrefab;
			
		}else if(_name == "Stats"){
			
			_gameObject = StatsWindowPrefab;
			
		}else if(_name == "Inventory"){
			
			_gameObject = InventoryPanelPrefab;
			
		}else if(_name == "ItemInventory"){
			
			_gameObject = ItemInventoryPanelPrefab;
			
		}else if(_name == "Equip"){
			
			_gameObject = EquipPanelPrefab;

		}else if(_name.Split(' ')[0] == "ItemDetails"){
			
			if(_name.Split(' ')[1] == "InventoryLeft"){
				
				_gameObject = ItemDetailsPrefabLeft;
				
			}else if(_name.Split(' ')[1] == "InventoryRight"){
				
				_gameObject = ItemDetailsPrefabRight;
				
			}else if(_name.Split(' ')[1] == "Craft"){
				
				_gameObject = CraftingItemDetailsPrefab;
				
			}else if(_name.Split(' ')[1] == "Equip"){
				
				_gameObject = EquipItemDetailsPrefab;
				
			}else if(_name.Split(' ')[1] == "Smith"){
				
				_gameObject = SmithingItemDetailsPrefab;
				
			}else if(_name.Split(' ')[1] == "Brew"){
				
				_gameObject = BrewingItemDetailsPrefab;
				
			}else if(_name.Split(' ')[1] == "InventoryLoot"){

				_gameObject = ItemInventoryItemDetailsPrefab;
				
			}else{
				
				_gameObject = null;
				
			}
			
		}else if(_name == "Task"){
			
			_gameObject = TaskWindowPrefab;
			
		}else if(_name == "ConfirmDropItem"){
			
			_gameObject = ConfirmDropItemPrefab;
			
		}else if(_name == "Crafting"){
			
			_gameObject = CraftingPanelPrefab;
			
		}else if(_name == "Smithing"){
			
			_gameObject = SmithingPanelPrefab;
			
		}else if(_name == "Brewing"){
			
			_gameObject = BrewingPanelPrefab;
			
		}else if(_name == "StartSinglePlayer"){
			
			_gameObject = StartSinglePlayerPrefab;
			
		}else if(_name == "GenderSelectPanel"){
			
			_gameObject = GenderSelectPanel;
			
		}else if(_name == "CreateNewSinglePlayer"){
			
			_gameObject = CreateNewSinglePlayerPrefab;
			
		}else if(_name == "ConfirmWindowExit"){
			
			_gameObject = ConfirmGameExitPrefab;
			
		}else if(_name == "GameMainMenu"){
			
			_gameObject = InGameMainMenuFreePrefab;
			
		}else if(_name == "Contact"){
			
			_gameObject = ContactPrefab;
			
		}else if(_name == "Death"){
			
			_gameObject = DeathScreenPrefab;
			
		}else if(_name == "Win"){
			
			_gameObject = WinScreenPrefab;

		}else if(_name == "Updates"){
			
			_gameObject = UpdatesScreenPrefab;
			
		}else{
			
			_gameObject = null;
			
		}
		
		return _gameObject;
		
	}

	/// <summary>
	/// Appends the requested triple. It skips Back, a null list, a triple whose left and right
	/// match the last entry (the window name is not compared), and any call while the last left
	/// panel is "ItemDetails Craft".
	/// </summary>
	void AddBreadcrumbs(string _windowString, string _leftPanelString, string _rightPanelString){

		//Add breadcrumbs for windows

		if(_windowString == "Back"){
			
			return;
			
		}
		
		if(breadcrumbsLastWindowPanels == null){
			
			return;
			
		}
		
		int _count = breadcrumbsLastWindowPanels.Count;
		
		// Needs at least two entries, which holds because Awake seeds three and the Back path only
		// removes a triple while more than three remain.
		if(breadcrumbsLastWindowPanels[_count - 1] == _rightPanelString && breadcrumbsLastWindowPanels[_count - 2] == _leftPanelString){
			
			return;
			
		}

		if(breadcrumbsLastWindowPanels[_count - 2] == "ItemDetails Craft"){

			return;

		}
		
		breadcrumbsLastWindowPanels.Add (_windowString);

		breadcrumbsLastWindowPanels.Add (_leftPanelString);

		breadcrumbsLastWindowPanels.Add (_rightPanelString);
		
	}
	
	#endregion

}
