using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The objects of the shared game scene that a scene builder goes on to fill in or keep.</summary>
public class GameScene {
	public GameObject Memory, Multiplayer, Manager, EnemyUi, ChatText, ChatPanel, ScopeSelected, ConsumeUi, Controllers;
	public GameObject Player, PlayerVisuals, WeaponHolder, Hit;
}

/// <summary>
/// The loading scene (LoadingScreen, build index 2) and the match scene (LOBBY, build index 3): the part every game
/// scene holds alike (SharedGame, AddPlayer, Hotbar), the HUD, the windows the game opens there and the prefabs it
/// loads by path.
/// </summary>
public static partial class Scenes {

	/// <summary>The models the player's hand holds, one for each held item the jobs use.</summary>
	public static readonly string[] HandModels = { "Stone Hatchet", "Stone Pickaxe", "Stone hammer", "Club", "Pistol", "Wooden bucket", "Wooden bucket of water" };

	/// <summary>The loading scene: only its text. The kept MEMORY goes on to NextSceneToLoad from here.</summary>
	public static void BuildLoading () {
		Label ("LoadingText", Make ("LoadingHud", null).transform, 0.5f, 0.5f, "Loading...");
	}

	/// <summary>The match scene LOBBY: the match without its world objects, then the world objects.</summary>
	public static void BuildMatch () {
		Match ();
		BuildWorld ();
	}

	/// <summary>
	/// The match scene LOBBY but its world objects: the shared game part, the match's managers, the in-play HUD (under
	/// INPLAY, which the death and win windows hide), the spectator HUD, the windows, the player and the hotbar.
	/// </summary>
	public static GameScene Match () {
		GameScene s = SharedGame ();
		MainMenuManager m = s.Manager.GetComponent<MainMenuManager> ();
		Make ("_PlayerManager", null, typeof (Player));
		Make ("ADS", null, typeof (FullscreenAd));
		Make ("LMS_STATS", null, typeof (LmsStats));
		Make ("BulletEffects", null, typeof (BulletEffectsSoundsManager));
		Make ("EffectsSoundManager", null, typeof (AudioSource), typeof (AmbienceSoundManager));
		StatusBarPrefab ();
		ItemLabelPrefab ();
		DropBoxPrefab ();

		GameObject inplay = Make ("INPLAY", null);
		GameNetworking net = s.Multiplayer.GetComponent<GameNetworking> ();
		net.INPLAY_OBJECT = inplay;
		net.SPECTATOR_OBJECT = SpectatorHud ();
		MatchHud (s, inplay.transform);
		TopStatBar (inplay.transform);
		EnemyBar (s.EnemyUi);
		ScopeHud (s);
		ConsumeHud (s);
		CraftingWidget ();
		ControlButtons (inplay.transform);
		MatchWindows (m);

		AddPlayer (s, HandModels);
		s.Player.GetComponent<CharacterController> ().center = new Vector3 (0, 1, 0);
		Make ("MyFlash", s.WeaponHolder.transform.Find ("Pistol"), typeof (ParticleSystem));
		ClothingHolder (s.PlayerVisuals);
		Cosmetics (s.PlayerVisuals);
		Hotbar ();
		return s;
	}

	// ---------- the part every game scene holds alike ----------

	/// <summary>
	/// What every game scene holds but the player: memory, network, the menu manager with the HUD objects it hides
	/// and shows, the game controller, the top bar, the enemy bar, the chat, the main camera, the scope and consume
	/// displays, and the weapon controller with its crosshair.
	/// </summary>
	public static GameScene SharedGame () {
		GameScene s = new GameScene ();
		s.Memory = Make ("MEMORY", null, typeof (MultiplayerMemory));
		s.Multiplayer = Multiplayer ();
		s.Manager = Make ("_Manager", null, typeof (MainMenuManager));
		MainMenuManager m = s.Manager.GetComponent<MainMenuManager> ();
		m.AndroidController = new GameObject ("AndroidController"); m.PcController = new GameObject ("PcController");
		ManagerHud (m);
		Make ("GameController", null, typeof (GameController));
		Make ("TopBarPanel", null, typeof (TopPanelEffect));
		s.EnemyUi = Make ("EnemyStatUI", null, typeof (EnemyStatBar), typeof (TopPanelEnemyEffect));
		s.ChatText = Make ("ChatText", null, typeof (UnityEngine.UI.Text));
		s.ChatPanel = Make ("ChatPanel", null, typeof (ChatPanelPrefab));
		Make ("Main Camera", null, typeof (Camera), typeof (OrbitCamera)).tag = "MainCamera";
		s.ScopeSelected = Make ("ScopeSelected", null, typeof (ScopeDisplayController));
		s.ScopeSelected.GetComponent<ScopeDisplayController> ().ScopeDetailsHolder = new GameObject ("ScopeDetails");
		s.ConsumeUi = Make ("ConsumeUI", null, typeof (ConsumeUI));
		s.ConsumeUi.GetComponent<ConsumeUI> ().ConsumeHolder = new GameObject ("ConsumeHolder");
		s.Controllers = Make ("_Controllers", null, typeof (GunAmmoManager), typeof (WeaponController));
		s.Controllers.GetComponent<WeaponController> ().crosshairObject = new GameObject ("Crosshair");
		AvatarPrefab ();
		return s;
	}

	/// <summary>
	/// The prefab "PlayerAvatar" that GameNetworking instantiates for the local player on the other machines: tag
	/// OtherPlayer, its PhotonView, PlayerCombat and 1.5 m body collider, the head collider (tag PlayerHead) above it,
	/// and the clothing holder (PlayerVisuals/ClothingHolder) with a helmet and hair.
	/// </summary>
	public static void AvatarPrefab () {
		GameObject avatar = Make ("PlayerAvatar", null, typeof (PhotonView), typeof (BoxCollider), typeof (PlayerCombat));
		avatar.tag = "OtherPlayer";
		avatar.GetComponent<BoxCollider> ().center = new Vector3 (0, 0.75f, 0);
		avatar.GetComponent<BoxCollider> ().size = new Vector3 (1, 1.5f, 1);
		GameObject head = Make ("Head", avatar.transform, typeof (BoxCollider));
		head.tag = "PlayerHead";
		head.GetComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);
		head.transform.localPosition = new Vector3 (0, 1.75f, 0);
		ClothingHolder (Make ("PlayerVisuals", avatar.transform));
		Cosmetics (avatar.transform.Find ("PlayerVisuals").gameObject);
		Host.RegisterPrefab ("PlayerAvatar", avatar);
	}

	/// <summary>The clothing holder under a player's visuals, with a helmet (taken off) and hair.</summary>
	static void ClothingHolder (GameObject visuals) {
		ClothesHolderHandler clothes = Make ("ClothingHolder", visuals.transform, typeof (ClothesHolderHandler)).GetComponent<ClothesHolderHandler> ();
		clothes.clothingObjectArray = new[] { Make ("Helmet L1", clothes.transform) };
		clothes.clothingObjectArray [0].SetActive (false);
		clothes.hairGameObject = Make ("Hair", clothes.transform);
	}

	/// <summary>The character's outfit (CosmeticsHolder) under a player's visuals: slot 0 of each gallery is nothing worn,
	/// as the title's customiser numbers them; hair and the bare body parts a worn piece hides.</summary>
	static void Cosmetics (GameObject visuals) {
		CosmeticsHolder c = Make ("Outfit", visuals.transform, typeof (CosmeticsHolder)).GetComponent<CosmeticsHolder> ();
		Func<string, GameObject> piece = name => { GameObject p = Label (name, c.transform, 0.05f, 0.3f, name).gameObject; p.SetActive (false); return p; };
		c.MasksObjects = new[] { null, piece ("Mask 1"), piece ("Mask 2") };
		c.ShirtsObjects = new[] { null, piece ("Shirt 1") };
		c.PantsObjects = new[] { null, piece ("Pants 1") };
		c.MaleMasksHideHair = new[] { false, false, true };
		c.FemaleMasksHideHair = new[] { false, true };
		c.HairObject = Make ("OutfitHair", c.transform);
		c.BodyObject = Make ("OutfitBody", c.transform);
		c.ArmsObject = Make ("OutfitArms", c.transform);
		c.LegsObject = Make ("OutfitLegs", c.transform);
	}

	/// <summary>A remote player's avatar arriving as that player's own GameNetworking sends it: its player object
	/// there is named by its ID.</summary>
	public static GameObject RemoteAvatar (PhotonPlayer remote, Vector3 position) {
		return PhotonHost.Instantiate (remote, "PlayerAvatar", position, Quaternion.identity, new object[] { "Player" + remote.ID });
	}

	/// <summary>
	/// The player (tag Player) with its visuals, the hand holding the models named and the trigger in front of it.
	/// Objects update in the order they were made, and the jump button only lifts the player when the player comes
	/// after the on-screen buttons, so a scene adds the player after them.
	/// </summary>
	public static void AddPlayer (GameScene s, params string[] handModels) {
		s.Player = Make ("Player1", null, typeof (CharacterController), typeof (Animator), typeof (ThirdPersonCharacter), typeof (ThirdPersonUserControl), typeof (PlayerDeath), typeof (PlayerCombat), typeof (PlayerFire));
		s.Player.tag = "Player";
		s.PlayerVisuals = new GameObject ("PlayerVisuals");
		s.PlayerVisuals.transform.parent = s.Player.transform;
		s.WeaponHolder = Make ("WeaponHolder", null, typeof (WeaponHolder));
		s.WeaponHolder.transform.parent = s.Player.transform;
		foreach (string model in handModels) new GameObject (model).transform.parent = s.WeaponHolder.transform;
		s.Hit = Make ("PlayerHitCollider", null, typeof (BoxCollider), typeof (PlayerHitColliderInteractionController));
		s.Hit.GetComponent<BoxCollider> ().isTrigger = true;
		s.Hit.transform.parent = s.Player.transform;
		s.Hit.transform.localPosition = new Vector3 (0, 0, 1);
	}

	/// <summary>
	/// The hotbar: eight cells along the bottom of the screen with their images, texts and health bars, the border
	/// round the selected cell and the large view of it. The cells are GUITexture buttons that choose the held item.
	/// </summary>
	public static void Hotbar () {
		ConstantInventoryPrefab bar = Make ("ConstantInventory", null, typeof (ConstantInventoryPrefab)).GetComponent<ConstantInventoryPrefab> ();
		bar.SelectedItemBorder = new GameObject ("SelectedItemBorder");
		bar.MainSelectedItem = new GameObject ("MainSelectedItem");
		bar.MainItemHealthBar = HealthBar ("MainItemHealthBar");
		bar.itemHealthBars = new GameObject [8];
		for (int i = 0; i < 8; i++) {
			CellButton (null, "ConstantCell " + i, 0.1f + i * 0.05f, 0.05f, "ConstantInventoryItem", typeof (InventoryCellEffect));
			Make ("ConstantCellImage" + i, null, typeof (GUITexture));
			Make ("ConstantCellText" + i, null, typeof (GUIText));
			bar.itemHealthBars [i] = HealthBar ("CellHealth" + i);
		}
		Make ("MainSelectedItemImage", null, typeof (GUITexture));
		Make ("MainSelectedItemNameText", null, typeof (GUIText));
	}

	/// <summary>A health bar: an object holding the CellHealthBar that is scaled to the item's health.</summary>
	public static GameObject HealthBar (string name) {
		GameObject bar = new GameObject (name);
		new GameObject ("CellHealthBar").transform.parent = bar.transform;
		return bar;
	}

	// ---------- the match's HUD ----------

	/// <summary>
	/// The HUD objects the menu manager hides while a window is open, made real: the minimap camera, the coordinates
	/// text, the chat input, the players-left and time-left texts; and the HUD's buttons: inventory, back/config,
	/// menu. The manager's crosshair is the weapon controller's.
	/// </summary>
	public static void MatchHud (GameScene s, Transform inplay) {
		MainMenuManager m = s.Manager.GetComponent<MainMenuManager> ();
		m.CrosshairObject = s.Controllers.GetComponent<WeaponController> ().crosshairObject;
		m.MinimapObject.transform.SetParent (inplay, false);
		Make ("Minimap", m.MinimapObject.transform, typeof (Camera), typeof (Minimap));
		m.coordsObject.transform.SetParent (inplay, false);
		m.coordsObject.AddComponent<UnityEngine.UI.Text> ();
		m.coordsObject.AddComponent<CoordsController> ();
		m.chatObject.transform.SetParent (inplay, false);
		ChatController chat = Make ("InputChat", m.chatObject.transform, typeof (UnityEngine.UI.InputField), typeof (UnityEngine.UI.Image), typeof (ChatController)).GetComponent<ChatController> ();
		Make ("InputChatText", m.chatObject.transform, typeof (UnityEngine.UI.Text));
		chat.sendButton = Make ("SendButton", m.chatObject.transform);
		m.playerLeftText.transform.SetParent (inplay, false);
		m.playerLeftText.transform.position = new Vector3 (0.5f, 0.95f, 1);
		m.playerLeftText.AddComponent<GUIText> ();
		m.timeLeftText.transform.SetParent (inplay, false);
		m.timeLeftText.transform.position = new Vector3 (0.5f, 0.9f, 1);
		m.timeLeftText.AddComponent<GUIText> ();
		Label ("AmmoInfoText", inplay, 0.78f, 0.15f, "");
		ButtonActionToggleWindowPanel open = Button ("InventoryButton", inplay, 0.95f, 0.05f, "Inventory", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ();
		open.leftPanel = "Inventory";
		open.rightPanel = "Crafting";
		Button ("Button_Config_Window", inplay, 0.95f, 0.95f, null, typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Config";
		Button ("MenuButton", inplay, 0.95f, 0.85f, "Menu", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "GameMainMenu";
		Make ("BottomBar", null, typeof (TopPanelEffect), typeof (BottomBarConstantRelay));
	}

	/// <summary>The top bar with the player's health, hunger, thirst and stamina bars, scaled by UIFunctions.</summary>
	public static GameObject TopStatBar (Transform parent) {
		GameObject top = Make ("TopStatBar", parent, typeof (TopPanelEffect));
		string[] bars = { "HealthBar", "HungerBar", "ThirstBar", "StaminaBar" };
		for (int i = 0; i < bars.Length; i++) {
			GameObject bar = Make (bars [i], top.transform, typeof (GUITexture));
			bar.transform.position = new Vector3 (0.05f + i * 0.06f, 0.97f, 0);
			bar.transform.localScale = new Vector3 (0.0491675f, 0.01f, 1);
		}
		return top;
	}

	/// <summary>The enemy bar (EnemyStatUI, hidden until a hit): the enemy's health bar and text.</summary>
	public static void EnemyBar (GameObject enemyUi) {
		enemyUi.transform.position = new Vector3 (0.5f, 0.85f, 0);
		GameObject bar = Make ("EnemyHealthBar", enemyUi.transform, typeof (GUITexture));
		bar.transform.localScale = new Vector3 (0.0491675f, 0.01f, 1);
		Label ("EnemyHealthText", enemyUi.transform, 0.5f, 0.83f, "");
	}

	/// <summary>The held gun's scope display (icon, Attach/Detach text and button) and the aiming overlays.</summary>
	public static void ScopeHud (GameScene s) {
		ScopeDisplayController sd = s.ScopeSelected.GetComponent<ScopeDisplayController> ();
		Transform holder = sd.ScopeDetailsHolder.transform;
		sd.CurrentScopeTexture = Make ("ScopeIcon", holder, typeof (GUITexture)).GetComponent<GUITexture> ();
		sd.AttachText = Label ("AttachText", holder, 0.66f, 0.9f, "");
		Button ("AttachScopeButton", holder, 0.66f, 0.85f, null, typeof (attachDetachButton));
		WeaponController wc = s.Controllers.GetComponent<WeaponController> ();
		wc.ScopeChangeHolder = holder.gameObject;
		wc.RedDotScope = new GameObject ("RedDotOverlay"); wc.HolographScope = new GameObject ("HoloOverlay"); wc.FourXScope = new GameObject ("FourXOverlay");
		wc.RedDotScope.SetActive (false); wc.HolographScope.SetActive (false); wc.FourXScope.SetActive (false);
	}

	/// <summary>The progress of a first aid kit or painkillers in use: time left, bar and cancel button.</summary>
	public static void ConsumeHud (GameScene s) {
		ConsumeUI consume = s.ConsumeUi.GetComponent<ConsumeUI> ();
		Transform holder = consume.ConsumeHolder.transform;
		consume.ConsumeTimeLeftText = Label ("ConsumeTimeLeftText", holder, 0.5f, 0.35f, "");
		consume.PivotBarObject = Make ("ConsumeBar", holder);
		Button ("ConsumeCancelButton", holder, 0.5f, 0.3f, "Cancel", typeof (ConsumeCancelButton));
	}

	/// <summary>The crafting widget that counts down a running craft and takes it when done.</summary>
	public static void CraftingWidget () {
		GameCraftingWidget w = Make ("GameCrafting", null, typeof (GameCraftingWidget)).GetComponent<GameCraftingWidget> ();
		w.WidgetHolder = Child (w.gameObject, "WidgetHolder");
		CellButton (w.WidgetHolder, "CraftingWidgetTake", 0.05f, 0.3f, null, typeof (ButtonEffect), typeof (CraftingWidgetTakeButton));
		Fill (w);
	}

	/// <summary>The on-screen control buttons: action and take, jump, crouch, run, aim and reload.</summary>
	public static void ControlButtons (Transform parent) {
		string[] names = { "ActionButtonImage", "SecondaryActionButtonImage", "JumpButtonImage", "CrouchButtonImage", "RunButtonImage" };
		for (int i = 0; i < names.Length; i++) ControlButton (names [i], parent, 0.9f, 0.25f + i * 0.1f, i < 2);
		ControlButton ("AimActionButtonImage", parent, 0.78f, 0.25f, false);
		ControlButton ("ReloadButtonImage", parent, 0.78f, 0.35f, false);
	}

	/// <summary>A control button; the action and take buttons show what they do in their ThisButtonText.</summary>
	public static GameObject ControlButton (string name, Transform parent, float x, float y, bool showsAction) {
		GameObject go = Make (name, parent, typeof (GUITexture), typeof (ControlPanelButtonEffect), typeof (ControlPanelActionButton));
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-60, -20, 120, 40);
		if (showsAction) {
			go.AddComponent<GameScreenButtonDisplay> ();
			Label ("ThisButtonText", go.transform, x, y, "");
		}
		return go;
	}

	/// <summary>The label above a world object the player touches (Resources "Prefabs/UI/InteractiveItemText").</summary>
	public static GameObject ItemLabelPrefab () {
		GameObject label = Make ("InteractiveItemText", null, typeof (TextMesh));
		Host.RegisterPrefab ("Prefabs/UI/InteractiveItemText", label);
		return label;
	}

	/// <summary>The box a dropped item lies in (Resources "Prefabs/Multiplayer/ItemDropBox"), opened like a crate.</summary>
	public static GameObject DropBoxPrefab () {
		GameObject box = Make ("ItemDropBox", null, typeof (PhotonView), typeof (BoxCollider), typeof (InworldItem), typeof (Item_Crate));
		box.GetComponent<InworldItem> ().ItemName = "Item drop box";
		Host.RegisterPrefab ("Prefabs/Multiplayer/ItemDropBox", box);
		return box;
	}

	/// <summary>The spectator HUD (SPECTATOR, inactive until the dead player spectates): whom, the next/previous
	/// buttons and leave.</summary>
	public static GameObject SpectatorHud () {
		GameObject spectator = Make ("SPECTATOR", null, typeof (SpectatorController));
		Label ("SpectatingWhoText", spectator.transform, 0.5f, 0.9f, "");
		Button ("NextPlayer", spectator.transform, 0.8f, 0.5f, "Next", typeof (SpectateChange));
		Button ("PreviousPlayer", spectator.transform, 0.2f, 0.5f, "Previous", typeof (SpectateChange)).GetComponent<SpectateChange> ().IsPrevious = true;
		Button ("LeaveButton", spectator.transform, 0.5f, 0.1f, "Leave", typeof (LeaveLobbyButton));
		spectator.SetActive (false);
		return spectator;
	}

	// ---------- the match's windows ----------

	/// <summary>Gives the menu manager every window the game opens in a match.</summary>
	public static void MatchWindows (MainMenuManager m) {
		m.InventoryPanelPrefab = InventoryWindow ();
		m.ItemInventoryPanelPrefab = ItemInventoryWindow ();
		m.ItemDetailsPrefabRight = ItemDetailsWindow ("ui/DetailsRight");
		m.ItemDetailsPrefabLeft = ItemDetailsWindow ("ui/DetailsLeft");
		m.ConfirmDropItemPrefab = ConfirmDropWindow ();
		m.CraftingPanelPrefab = CraftingWindow ();
		m.CraftingItemDetailsPrefab = CraftDetailsWindow ();
		m.EquipItemDetailsPrefab = EquipDetailsWindow ();
		m.SmithingPanelPrefab = SmithingWindow ();
		m.SmithingItemDetailsPrefab = SmithDetailsWindow ();
		m.ScopesPrefab = ScopesWindow ();
		m.InGameMainMenuFreePrefab = InGameMenuWindow ();
		m.DeathScreenPrefab = DeathWindow ();
		m.WinScreenPrefab = WinWindow ();
	}

	/// <summary>A child object at its parent's origin (a root object when the parent is null).</summary>
	public static GameObject Child (GameObject parent, string name, params Type[] components) {
		return Make (name, parent == null ? null : parent.transform, components);
	}

	public static GUIText TextChild (GameObject parent, string name) { return Child (parent, name, typeof (GUIText)).GetComponent<GUIText> (); }

	/// <summary>A GUITexture button, 40 px square, at a viewport offset from its parent, with its tag and scripts.</summary>
	public static GameObject CellButton (GameObject parent, string name, float x, float y, string tag, params Type[] components) {
		GameObject go = Child (parent, name, typeof (GUITexture));
		if (tag != null) go.tag = tag;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-20, -20, 40, 40);
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	/// <summary>The button with its "Label" text, which the game writes.</summary>
	public static GameObject Labelled (GameObject button) { TextChild (button, "Label"); return button; }

	/// <summary>Gives every unassigned public GameObject or GUIText field of a panel script a child object of that
	/// name, as the Inspector links the panel's parts.</summary>
	public static T Fill<T> (T c) where T : Component {
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if ((object)f.GetValue (c) != null) continue;
			if (f.FieldType == typeof (GameObject)) f.SetValue (c, Child (c.gameObject, f.Name, typeof (GUIText), typeof (GUITexture)));
			else if (f.FieldType == typeof (GUIText)) f.SetValue (c, TextChild (c.gameObject, f.Name));
		}
		return c;
	}

	/// <summary>Sets the named field of the object's script to the value, as the Inspector links it; returns the value.</summary>
	static T Link<T> (GameObject go, Type script, string field, T value) {
		script.GetField (field).SetValue (go.GetComponent (script), value);
		return value;
	}

	/// <summary>A window or panel prefab: its root with the tag and script the game finds it by.</summary>
	public static GameObject WindowPrefab (string path, string name, string tag, Type type) {
		GameObject p = Make (name, null, type);
		p.tag = tag;
		Host.RegisterPrefab (path, p);
		return p;
	}

	static GameObject[] Bars (GameObject[] cells, string barName) {
		return cells.Select (c => { GameObject b = Child (c, "Bar"); Child (b, barName); return b; }).ToArray ();
	}

	/// <summary>Sixteen inventory cells, four by four, that open the panels named when pressed.</summary>
	static GameObject[] Cells (GameObject side, string cellTag, string left, string right, string prefix) {
		return Enumerable.Range (0, 16).Select (i => {
			GameObject c = CellButton (side, "Cell " + i, -0.15f + 0.05f * (i % 4), 0.15f - 0.06f * (i / 4), cellTag,
				typeof (InventoryCellEffect), typeof (InventoryItemCell), typeof (ButtonActionToggleWindowPanel));
			c.GetComponent<ButtonActionToggleWindowPanel> ().leftPanel = left;
			c.GetComponent<ButtonActionToggleWindowPanel> ().rightPanel = right;
			Child (c, prefix + "CellImage" + i, typeof (GUITexture));
			TextChild (c, prefix + "CellText" + i);
			return c;
		}).ToArray ();
	}

	/// <summary>The player's inventory panel: sixteen cells, the selection border and the cells that move an item.</summary>
	public static GameObject InventoryWindow () {
		GameObject p = WindowPrefab ("ui/Inventory", "InventoryPanel", "InventoryPanel", typeof (PlayerInventoryPrefab));
		PlayerInventoryPrefab pip = p.GetComponent<PlayerInventoryPrefab> ();
		pip.itemHealthBars = Bars (Cells (Child (p, "LeftSidePanel"), "InventoryItem", "Inventory", "ItemDetails InventoryRight", ""), "CellHealthBar");
		pip.SelectedItemBorder = Child (p, "SelectedBorder");
		pip.SelectedItemBorder.tag = "SelectedBorder";
		pip.SelectedItemBorder.SetActive (false);
		pip.MovingCellsParent = Child (p, "MovingCells");
		pip.MovingCellsParent.SetActive (false);
		return p;
	}

	/// <summary>A container's panel: its sixteen cells and Take all.</summary>
	public static GameObject ItemInventoryWindow () {
		GameObject p = WindowPrefab ("ui/ItemInventory", "ItemInventoryPanel", "ItemInventoryPanel", typeof (ItemInventoryPrefab));
		ItemInventoryPrefab iip = p.GetComponent<ItemInventoryPrefab> ();
		iip.itemHealthBars = Bars (Cells (Child (p, "RightSidePanel"), "ItemInventoryItem", "ItemDetails InventoryLeft", "ItemInventory", "ItemInventory_"), "ItemInventory_CellHealthBar");
		iip.TakeAllButtonObject = CellButton (p, "TakeAllButton", 0f, -0.3f, null, typeof (InventoryCellEffect));
		Fill (iip);
		return p;
	}

	/// <summary>An item's details: icon, name, description, amount, effects and three usage buttons.</summary>
	public static GameObject ItemDetailsWindow (string path) {
		GameObject p = WindowPrefab (path, "ItemDetails", "ItemDetailsPanel", typeof (ItemDetailsPrefab));
		ItemDetailsPrefab d = p.GetComponent<ItemDetailsPrefab> ();
		d.UsageButtons = Enumerable.Range (0, 3).Select (k => Labelled (CellButton (p, "ItemDetailsButton " + k, -0.1f + 0.07f * k, -0.3f, "ItemDetailsButton", typeof (InventoryCellEffect)))).ToArray ();
		foreach (GameObject b in d.UsageButtons) b.SetActive (false);
		Fill (d);
		Child (d.ThisHealthBar, "CellHealthBARItemDetails");
		Child (p, "ItemDetailsImageIcon", typeof (GUITexture));
		foreach (string n in new[] { "ItemDetailsNameText", "ItemDetailsDescriptionText", "ItemDetailsAmountText" }) TextChild (p, n);
		for (int i = 0; i < 5; i++) { TextChild (p, "PositiveEffectItemText " + i); TextChild (p, "NegativeEffectItemText " + i); }
		return p;
	}

	/// <summary>The drop confirmation: its question and the confirm and decline buttons.</summary>
	public static GameObject ConfirmDropWindow () {
		GameObject p = WindowPrefab ("ui/ConfirmDrop", "ConfirmDropWindow", "OverlapConfirmWindow", typeof (ConfirmDropItemPrefab));
		Labelled (CellButton (p, "OverlapConfirmButton", 0.45f, 0.05f, "ConfirmDropButton", typeof (InventoryCellEffect)));
		Labelled (CellButton (p, "OverlapDeclineButton", 0.55f, 0.05f, "ConfirmDropButton", typeof (InventoryCellEffect)));
		Fill (p.GetComponent<ConfirmDropItemPrefab> ());
		return p;
	}

	/// <summary>
	/// The crafting or smithing panel, the two of one shape: "Craft" or "Smith" names the parts and the fields that link
	/// them (CraftSelectionObject, SmithableItems...). The selection (tag CraftingPanel or SmithingPanel) holds the tabs
	/// and twelve recipe items, each with its image; the progress of a job, hidden, its Take button. The types: the
	/// panel, its selection, a tab, an item, the progress and its Take button.
	/// </summary>
	static GameObject RecipeWindow (string word, int tabs, params Type[] types) {
		GameObject p = WindowPrefab ("ui/" + word + "ing", word + "ingPanel", word + "Panel", types [0]);
		GameObject selection = Link (p, types [0], word + "SelectionObject", Child (p, word + "Selection", types [1]));
		selection.tag = word + "ingPanel";
		Link (selection, types [1], "TabsObjects", Enumerable.Range (0, tabs).Select (j => CellButton (selection, word + "Tab " + j, -0.2f + 0.06f * j, 0.27f, null, types [2])).ToArray ());
		Link (selection, types [1], word + "ableItems", Enumerable.Range (0, 12).Select (i => {
			GameObject c = CellButton (selection, word + "Item " + i, -0.15f + 0.05f * (i % 4), 0.2f - 0.06f * (i / 4), null, types [3]);
			Child (c, word + "ItemImage " + i, typeof (GUITexture));
			return c;
		}).ToArray ());
		Fill (selection.GetComponent (types [1]));
		GameObject progress = Link (p, types [0], word + "ProgressObject", Child (p, word + "Progress", types [4]));
		progress.tag = word + "ingProgressPanel";
		Link (progress, types [4], "TakeButtonObject", Labelled (CellButton (progress, word + "TakeButton", 0f, -0.25f, null, types [5])));
		Fill (progress.GetComponent (types [4]));
		progress.SetActive (false);
		return p;
	}

	/// <summary>The crafting panel: recipe tabs and items (a piece of clothing shows its gender and slot), the equip
	/// view with the worn clothing, the progress of a craft, and the buttons that switch between crafting and
	/// equip.</summary>
	public static GameObject CraftingWindow () {
		GameObject p = RecipeWindow ("Craft", 7, typeof (CraftingPanelPrefab), typeof (CraftingMainPanelPrefab), typeof (CraftingMainPanelTabEffect), typeof (CraftingMainPanelItemDetailsButton), typeof (CraftingProgressPrefab), typeof (CraftingProgressTakeButton));
		CraftingPanelPrefab cp = p.GetComponent<CraftingPanelPrefab> ();
		GameObject[] items = cp.CraftSelectionObject.GetComponent<CraftingMainPanelPrefab> ().CraftableItems;
		for (int i = 0; i < items.Length; i++) {
			Child (items [i], "GenderItemImage " + i, typeof (GUITexture));
			TextChild (items [i], "ClothingSlotText " + i);
		}
		cp.EquipSelectionObject = Child (p, "EquipSelection", typeof (PlayerEquipPrefab));
		cp.EquipSelectionObject.tag = "EquipPanel";
		cp.EquipSelectionObject.GetComponent<PlayerEquipPrefab> ().itemHealthBars = Bars (Enumerable.Range (0, 6).Select (n => {
			GameObject c = CellButton (cp.EquipSelectionObject, "EquipCell " + n, -0.15f + 0.05f * n, -0.1f, null, typeof (EquipMainPanelItemDetailsButton));
			Child (c, "EquipCellItemImage " + n, typeof (GUITexture));
			return c;
		}).ToArray (), "CellHealthBar");
		cp.EquipSelectionObject.SetActive (false);
		CellButton (p, "CraftingPanelBtn", 0.2f, 0.1f, null, typeof (CraftEquipToggleButton));
		CellButton (p, "EquipPanelBtn", 0.2f, 0f, null, typeof (CraftEquipToggleButton));
		return p;
	}

	/// <summary>A crafting or smithing recipe's details, the two of one shape ("Craft" or "Smith" names the parts and the
	/// start button's field): what it takes, its time and the start button, under the details script given. The caller
	/// adds its own parts and fills the rest.</summary>
	static GameObject RecipeDetailsWindow (string word, Type details, Type startButton) {
		GameObject p = WindowPrefab ("ui/" + word + "Details", word + "Details", word + "ingItemDetailsPanel", details);
		Link (p, details, word + "StartButton", Labelled (CellButton (p, word + "ItemDetailsButton " + word, 0f, -0.3f, null, startButton)));
		GameObject recipe = Link (p, details, "RecipeParent", Child (p, "Recipe"));
		for (int i = 0; i < 7; i++) { TextChild (recipe, "RecipeText " + i); Child (recipe, "RecipeIcon " + i, typeof (GUITexture)); }
		TextChild (Link (p, details, "TimeIcon", Child (p, "TimeIcon")), word + "TimeText");
		return p;
	}

	/// <summary>A recipe's details: what it takes, the quantity and the Craft button.</summary>
	public static GameObject CraftDetailsWindow () {
		GameObject p = RecipeDetailsWindow ("Craft", typeof (CraftingItemDetailsPrefab), typeof (CraftingItemDetailsCraftButton));
		CraftingItemDetailsPrefab d = p.GetComponent<CraftingItemDetailsPrefab> ();
		d.CraftButtonQuantityChange = Child (p, "QuantityChange");
		CellButton (d.CraftButtonQuantityChange, "AddQuantity", 0.06f, -0.2f, null, typeof (CraftingItemDetailsChangeQuantity));
		CellButton (d.CraftButtonQuantityChange, "RemoveQuantity", -0.06f, -0.2f, null, typeof (CraftingItemDetailsChangeQuantity));
		Fill (d);
		return p;
	}

	/// <summary>A worn item's details with the Take off button.</summary>
	public static GameObject EquipDetailsWindow () {
		GameObject p = WindowPrefab ("ui/EquipDetails", "EquipDetails", "EquipItemDetailsPanel", typeof (EquipItemDetailsPrefab));
		CellButton (p, "TakeOffButton", 0f, -0.3f, null, typeof (EquipItemTakeOff));
		Fill (p.GetComponent<EquipItemDetailsPrefab> ());
		return p;
	}

	/// <summary>The anvil's smithing panel: tabs, items and the progress of a smithing job.</summary>
	public static GameObject SmithingWindow () {
		GameObject p = RecipeWindow ("Smith", 2, typeof (SmithingPanelPrefab), typeof (SmithingMainPanelPrefab), typeof (SmithingMainPanelTabEffect), typeof (SmithingMainPanelItemDetailsButton), typeof (SmithingProgressPrefab), typeof (SmithingProgressTakeButton));
		p.GetComponent<SmithingPanelPrefab> ().SmithSelectionObject.SetActive (false);
		return p;
	}

	/// <summary>A smithing recipe's details with the Smith button.</summary>
	public static GameObject SmithDetailsWindow () {
		GameObject p = RecipeDetailsWindow ("Smith", typeof (SmithingItemDetailsPrefab), typeof (SmithingItemDetailsSmithButton));
		Fill (p.GetComponent<SmithingItemDetailsPrefab> ());
		return p;
	}

	/// <summary>The Scopes window: one attach button per scope type, "ScopeButton0" red dot, 1 holographic, 2 4x;
	/// each shows only while that scope is carried.</summary>
	public static GameObject ScopesWindow () {
		GameObject panel = WindowPrefab ("Prefabs/UI/ScopesWindow", "ScopesWindow", "ScopeSelectionPanel", typeof (ScopePanelController));
		ScopePanelController ctl = panel.GetComponent<ScopePanelController> ();
		GameObject[] buttons = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			buttons [i] = CellButton (panel, "ScopeButton" + i, 0.3f + 0.2f * i, 0.5f, null, typeof (ButtonEffect), typeof (ScopeAttachButton));
			buttons [i].GetComponent<ScopeAttachButton> ().ScopeNumber = i;
		}
		ctl.redDotScope = buttons [0]; ctl.holographicScope = buttons [1]; ctl.fourXScope = buttons [2];
		return panel;
	}

	/// <summary>The in-game menu ("GameMainMenu"): leave the match.</summary>
	public static GameObject InGameMenuWindow () {
		GameObject window = Prefab ("InGameMenu", "Untagged");
		Label ("InGameMenuTitle", window.transform, 0.5f, 0.7f, "Menu");
		Button ("LeaveMatchButton", window.transform, 0.5f, 0.5f, "Leave match", typeof (LeaveLobbyButton));
		return window;
	}

	/// <summary>The death window: the place, kills, time, killer and coins; spectate or leave.</summary>
	public static GameObject DeathWindow () {
		GameObject window = Prefab ("DeathWindow", "DeathWindow", typeof (DeathWindowPrefab));
		DeathWindowPrefab d = window.GetComponent<DeathWindowPrefab> ();
		ResultTexts (window, "PositionKilledText", "KilledPlayersText", "SurvivedTimeText", "KilledByText", "EarnedCoinsText");
		d.SpectateButton = Button ("SpectateButton", window.transform, 0.4f, 0.2f, "Spectate", typeof (StartSpectatingButton));
		d.LeaveButton = Button ("LeaveButton", window.transform, 0.6f, 0.2f, "Leave", typeof (LeaveLobbyButton));
		return window;
	}

	/// <summary>The win window: the place, kills, time and coins; leave.</summary>
	public static GameObject WinWindow () {
		GameObject window = Prefab ("WinWindow", "Untagged", typeof (WinWindowPrefab));
		ResultTexts (window, "PositionKilledText", "KilledPlayersText", "SurvivedTimeText", "EarnedCoinsText");
		Button ("LeaveButton", window.transform, 0.6f, 0.2f, "Leave", typeof (LeaveLobbyButton));
		ShareButtons (window.transform);
		return window;
	}

	/// <summary>The buttons that share the place won: Share_Facebook, Share_Google, Share_Twitter.</summary>
	public static void ShareButtons (Transform parent) {
		Button ("Share_Facebook", parent, 0.3f, 0.1f, "Facebook", typeof (ShareScoreFacebook));
		Button ("Share_Google", parent, 0.5f, 0.1f, "Google", typeof (ShareScoreGoogle));
		Button ("Share_Twitter", parent, 0.7f, 0.1f, "Twitter", typeof (ShareScoreTwitter));
	}

	static void ResultTexts (GameObject window, params string[] names) {
		for (int i = 0; i < names.Length; i++) Label (names [i], window.transform, 0.5f, 0.7f - i * 0.08f, "");
	}
}
