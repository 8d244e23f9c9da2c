using System;
using System.Linq;
using UnityEngine;

/// <summary>The title scene (Titlescreen, build index 0) and the windows its buttons open.</summary>
public static partial class Scenes {

	/// <summary>The languages in LanguagePanel's and LanguageSelector's order.</summary>
	static readonly string[] TitleLanguages = { "English", "French", "German", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian" };

	public static void BuildTitle () {
		// The ads object of the first scene keeps itself across loads (BannerAd), so a later title load finds it.
		if (GameObject.Find ("ADS") == null) Make ("ADS", null, typeof (BannerAd), typeof (FullscreenAd), typeof (RewardAds));
		// Likewise the last match's results (LMS_STATS), which the stats window reads: an empty table before any match.
		if (GameObject.Find ("LMS_STATS") == null) Make ("LMS_STATS", null, typeof (LmsStats));
		Make ("MEMORY", null, typeof (MultiplayerMemory));
		Multiplayer ();
		Make ("ClientMemory", null, typeof (ClientMemory));
		Make ("_SettingsManager", null, typeof (SettingsManager));
		Make ("PURCHASES", null, typeof (Purchaser));
		Make ("Main Camera", null, typeof (Camera), typeof (AudioListener)).tag = "MainCamera";
		Make ("ThemeMusic", null, typeof (AudioSource));
		Make ("TopBarPanel", null, typeof (TopPanelEffect));
		StatusBarPrefab ();
		DisconnectedPanelPrefab ();

		MainMenuManager manager = Make ("_Manager", null, typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
		manager.configIconTexture = Picture ("config");
		manager.backIconTexture = Picture ("back");
		manager.LanguagePanelPrefab = LanguageWindow ();
		manager.ConfigWindowPrefab = SettingsWindow ();
		manager.ConfirmGameExitPrefab = ConfirmExitWindow ();
		manager.StartSinglePlayerPrefab = StartSinglePlayerWindow ();
		manager.GenderSelectPanel = GenderSelectWindow ();
		manager.ShopWindowPrefab = ShopWindow ();
		manager.StatsWindowPrefab = StatsWindow ();
		manager.ContactPrefab = ContactWindow ();
		manager.RedeemKeyPrefab = RedeemWindow ();
		manager.UpdatesScreenPrefab = UpdatesWindow ();
		ManagerHud (manager);

		CoinsManager coins = Make ("Coins", null, typeof (CoinsManager)).GetComponent<CoinsManager> ();
		coins.coinsLeftText = Label ("CoinsText", coins.transform, 0.85f, 0.93f, "0");

		// The main menu slides away while a window is open, the character and its customisation with it.
		Transform menus = Make ("MainMenus", null, typeof (MainMenuSlider)).transform;
		MenuButton ("StartButton", menus, 0.5f, 0.8f, "Start Game", "StartSinglePlayer");
		MenuButton ("BuyButton", menus, 0.5f, 0.71f, "Buy", "Shop");
		MenuButton ("StatsButton", menus, 0.5f, 0.62f, "Stats", "Stats");
		MenuButton ("ContactButton", menus, 0.5f, 0.53f, "Contact", "Contact");
		MenuButton ("RedeemButton", menus, 0.5f, 0.44f, "Redeem key", "Redeem");
		MenuButton ("SettingsButton", menus, 0.5f, 0.35f, "Settings", "Config");
		MenuButton ("ExitButton", menus, 0.5f, 0.26f, "Exit Game", "ConfirmWindowExit");
		Button ("FreeGameButton", menus, 0.5f, 0.17f, "Free game", typeof (SinglePlayerBtn));
		MenuButton ("Button_Updates", menus, 0.15f, 0.08f, "Updates", "Updates");
		DevMessagePanel ();
		GetPlaysPrompt ();
		CharacterCustomisation (menus);

		// While anything is open the config button is Back.
		MenuButton ("Button_Config_Window", null, 0.95f, 0.93f, null, "Config");
		Make ("ConfigBackIcon", null, typeof (GUITexture));
		LanguageFlags (Button ("MainLanguageFlag", null, 0.05f, 0.93f, null, typeof (LanguageSelector), typeof (LanguagePanelAction)).GetComponent<LanguageSelector> ());
	}

	/// <summary>A button that opens (or, asked again, closes) a MainMenuManager window.</summary>
	static GameObject MenuButton (string name, Transform parent, float x, float y, string label, string window) {
		GameObject b = Button (name, parent, x, y, label, typeof (ButtonActionToggleWindowPanel));
		b.GetComponent<ButtonActionToggleWindowPanel> ().window = window;
		return b;
	}

	/// <summary>Placeholder art: a texture known by its name.</summary>
	static Texture2D Picture (string name) {
		Texture2D t = new Texture2D (1, 1);
		t.name = name;
		return t;
	}

	/// <summary>Each language's flag field of a LanguagePanel or LanguageSelector, a texture named after it.</summary>
	static void LanguageFlags (Component selectorOrPanel) {
		foreach (string l in TitleLanguages) selectorOrPanel.GetType ().GetField (l + "Flag").SetValue (selectorOrPanel, Picture (l));
	}

	/// <summary>A tick box that reads its own clicks (no ButtonEffect), with its "Tick" and a caption.</summary>
	static GameObject TickBox (string name, Transform parent, float x, float y, string caption, Type script) {
		GameObject box = Make (name, parent, typeof (GUITexture), script);
		box.transform.position = new Vector3 (x, y, 0);
		box.transform.localScale = Vector3.zero;
		box.GetComponent<GUITexture> ().pixelInset = new Rect (-60, -20, 120, 40);
		Make ("Tick", box.transform, typeof (GUITexture));
		Label (name + " Text", box.transform, x, y, caption);
		return box;
	}

	/// <summary>The panel GenderSelectPanelPrefab loads when the connection drops (Resources "Prefabs/UI/DisconnectedPanel"):
	/// its OK button goes back to the title.</summary>
	public static GameObject DisconnectedPanelPrefab () {
		GameObject panel = Make ("DisconnectedPanel", null);
		Label ("DisconnectedText", panel.transform, 0.25f, 0.55f, "Disconnected.");
		Button ("OkButton", panel.transform, 0.25f, 0.45f, "OK", typeof (ConfirmDisconnectButton));
		Host.RegisterPrefab ("Prefabs/UI/DisconnectedPanel", panel);
		return panel;
	}

	/// <summary>The language overlap window (tag LanguagePanel): the twelve other languages' flags, "Flag N" for the Nth.</summary>
	public static GameObject LanguageWindow () {
		GameObject panel = Prefab ("LanguagePanel", "LanguagePanel", typeof (LanguagePanel));
		LanguageFlags (panel.GetComponent<LanguagePanel> ());
		panel.GetComponent<LanguagePanel> ().flags = Enumerable.Range (0, 12)
			.Select (i => Button ("Flag " + i, panel.transform, 0.15f + (i % 6) * 0.14f, i < 6 ? 0.6f : 0.5f, null, typeof (ChooseLanguage))).ToArray ();
		return panel;
	}

	/// <summary>The settings window (tag ConfigPanel): "Tab 0" graphics, grass, particles and the camera sensitivity knob;
	/// "Tab 1" fog and water; "Tab 2" music and sound; "Tab 3" the aim sensitivity knob.</summary>
	public static GameObject SettingsWindow () {
		GameObject window = Prefab ("ConfigWindow", "ConfigPanel", typeof (SettingsPanelPrefab));
		SettingsPanelPrefab settings = window.GetComponent<SettingsPanelPrefab> ();
		settings.ActiveTabButtonImage = Picture ("active");
		settings.InactiveTabButtonImage = Picture ("inactive");
		string[] names = { "Graphics", "World", "Sound", "Controls" };
		settings.TabObjects = new GameObject [names.Length];
		settings.TabContents = new GameObject [names.Length];
		for (int i = 0; i < names.Length; i++) {
			settings.TabObjects [i] = Button ("Tab " + i, window.transform, 0.2f + i * 0.15f, 0.85f, null, typeof (SettingsTabActionButton));
			Label (names [i] + "TabText", settings.TabObjects [i].transform, 0.2f + i * 0.15f, 0.85f, names [i]);
			settings.TabContents [i] = Make (names [i] + "Tab", window.transform);
			settings.TabContents [i].SetActive (i == 0);
		}
		Transform graphics = settings.TabContents [0].transform, world = settings.TabContents [1].transform;
		Setting (graphics, typeof (GraphicsQuality), "Graphics", 0.7f, "Low", "Medium", "High");
		Setting (graphics, typeof (GrassDensity), "Grass", 0.6f, "None", "Low", "Medium", "High");
		Setting (graphics, typeof (ParticleSetting), "Particles", 0.5f, "Off", "On");
		Label ("CameraSensitivityLabel", graphics, 0.15f, 0.4f, "Camera sensitivity");
		SliderKnobDraw knob = Button ("Knob_CameraSensitivity", graphics, 0.34f, 0.4f, null, typeof (SliderKnobDraw)).GetComponent<SliderKnobDraw> ();
		knob.MinDragX = 0.34f;
		knob.MaxDragX = 0.70f;
		Setting (world, typeof (FogSetting), "Fog", 0.7f, "Off", "On");
		Setting (world, typeof (WaterSetting), "Water", 0.6f, "Low", "High");

		Transform sound = settings.TabContents [2].transform;
		MusicVolumeToggle music = Button ("Button_Music", sound, 0.35f, 0.7f, "Music", typeof (MusicVolumeToggle)).GetComponent<MusicVolumeToggle> ();
		music.Speaker = Picture ("speaker");
		music.mutedSpeaker = Picture ("muted");
		TickBox ("SoundEffects", sound, 0.35f, 0.6f, "Sound effects", typeof (CheckboxEffect));

		Label ("AimSensitivityLabel", settings.TabContents [3].transform, 0.12f, 0.6f, "Aim sensitivity");
		SliderKnob aim = Button ("AimKnob", settings.TabContents [3].transform, 0.25f, 0.6f, null, typeof (SliderKnob)).GetComponent<SliderKnob> ();
		aim.MinDragX = 0.25f;
		aim.MaxDragX = 0.75f;
		return window;
	}

	/// <summary>A settings row: the setting component (named after its type) with a tick box per choice, "TYPE CHOICE",
	/// each a SettingCheckbox with its Tick.</summary>
	public static void Setting (Transform tab, Type component, string label, float y, params string[] choices) {
		GameObject row = Make (component.Name, tab, component);
		Label (component.Name + "Label", row.transform, 0.15f, y, label);
		GameObject[] boxes = new GameObject [choices.Length];
		for (int i = 0; i < choices.Length; i++) {
			boxes [i] = TickBox (component.Name + " " + choices [i], row.transform, 0.35f + i * 0.12f, y, choices [i], typeof (SettingCheckbox));
			boxes [i].GetComponent<SettingCheckbox> ().thisSetting = choices [i];
		}
		component.GetField ("Checkboxes").SetValue (row.GetComponent (component), boxes);
	}

	/// <summary>The shared confirm dialog: title and question texts, Yes (ConfirmExitEffect) and No (CancelBackAction).</summary>
	public static GameObject ConfirmExitWindow () {
		GameObject window = Prefab ("ConfirmExit", "Untagged", typeof (ConfirmExitPrefab));
		ConfirmExitPrefab confirm = window.GetComponent<ConfirmExitPrefab> ();
		confirm.windowMainText = Label ("WindowTitle", window.transform, 0.5f, 0.7f, "");
		confirm.windowText = Label ("WindowText", window.transform, 0.5f, 0.6f, "");
		Label ("YesText", Button ("OverlapConfirmButton", window.transform, 0.4f, 0.4f, null, typeof (ConfirmExitEffect)).transform, 0.4f, 0.4f, "");
		Label ("NoText", Button ("OverlapDeclineButton", window.transform, 0.6f, 0.4f, null, typeof (CancelBackAction)).transform, 0.6f, 0.4f, "");
		return window;
	}

	/// <summary>The StartSinglePlayer window (tag SinglePlayerPanel): three save slots, each a cell "CellBg N" with its
	/// texts, "Play N" in its normal state and "Yes N"/"No N" in its confirm-delete state; Create and Delete below.</summary>
	public static GameObject StartSinglePlayerWindow () {
		GameObject root = Prefab ("StartSinglePlayerWindow", "SinglePlayerPanel", typeof (StartSinglePlayerWindowPrefab));
		StartSinglePlayerWindowPrefab w = root.GetComponent<StartSinglePlayerWindowPrefab> ();
		w.BlackTransTexture = Picture ("blackTrans");
		w.GreyTransTexture = Picture ("greyTrans");
		w.MaleTexture = Picture ("male");
		w.FemaleTexture = Picture ("female");
		w.TransparentTexture = Picture ("transparent");
		w.PlayButtons = new GameObject [3];
		w.CellNormalStatesObjects = new GameObject [3];
		w.CellSureStatesObjects = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			float y = 0.75f - 0.15f * i;
			GameObject cell = Button ("CellBg " + i, root.transform, 0.3f, y, null, typeof (SinglePlayerSelectCell));
			Label ("GameName " + i, cell.transform, 0.27f, y + 0.02f, "");
			Label ("GameDate " + i, cell.transform, 0.27f, y - 0.02f, "");
			Label ("EmptyText " + i, cell.transform, 0.3f, y, "");
			Make ("CellGender " + i, cell.transform, typeof (GUITexture));
			w.CellNormalStatesObjects [i] = Make ("Normal " + i, root.transform);
			w.PlayButtons [i] = Button ("Play " + i, w.CellNormalStatesObjects [i].transform, 0.6f, y, "Play", typeof (StartSinglePlayButton));
			w.CellSureStatesObjects [i] = Make ("Sure " + i, root.transform);
			Button ("Yes " + i, w.CellSureStatesObjects [i].transform, 0.6f, y, "Delete", typeof (SureDeleteButton)).GetComponent<SureDeleteButton> ().YesOrNo = true;
			Button ("No " + i, w.CellSureStatesObjects [i].transform, 0.72f, y, "Keep", typeof (SureDeleteButton));
		}
		w.CreateButton = Button ("CreateButton", root.transform, 0.3f, 0.25f, "Create", typeof (CreateNewSinglePlayerButton));
		w.DeleteButton = Button ("DeleteButton", root.transform, 0.5f, 0.25f, "Delete", typeof (DeleteSinglePlayer));
		return root;
	}

	/// <summary>The name and gender panel (tag GenderSelectPanel): it connects at once and shows the server status; once
	/// in the lobby, the name, the gender toggle, the game mode and "PlayOnlineButton", which joins a match.</summary>
	public static GameObject GenderSelectWindow () {
		GameObject root = Prefab ("GenderSelectPanel", "GenderSelectPanel", typeof (GenderSelectPanelPrefab));
		GenderSelectPanelPrefab g = root.GetComponent<GenderSelectPanelPrefab> ();
		g.ServerStatusTextObject = Label ("ServerStatusText", root.transform, 0.5f, 0.8f, "").gameObject;
		g.SelectableGameObject = Make ("Selectable", root.transform);
		g.NameText = Make ("NameText", g.SelectableGameObject.transform, typeof (UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text> ();
		g.NameTextField = Make ("NameField", g.SelectableGameObject.transform, typeof (UnityEngine.UI.InputField)).GetComponent<UnityEngine.UI.InputField> ();
		GameObject toggle = Button ("GenderToggle", g.SelectableGameObject.transform, 0.35f, 0.6f, null, typeof (ToggleGenderButton));
		ToggleGenderButton t = toggle.GetComponent<ToggleGenderButton> ();
		t.GenderImage = toggle;
		t.MaleImageTexture = Picture ("male");
		t.FemaleImageTexture = Picture ("female");
		t.MaleObject = Label ("GenderMale", toggle.transform, 0.35f, 0.6f, "Male").gameObject;
		t.FemaleObject = Label ("GenderFemale", toggle.transform, 0.35f, 0.6f, "Female").gameObject;
		Button ("GameModeButton", g.SelectableGameObject.transform, 0.65f, 0.6f, "", typeof (GameModeAction));
		Button ("PlayOnlineButton", g.SelectableGameObject.transform, 0.5f, 0.4f, "Play online", typeof (StartSinglePlayerGenderBtn));
		return root;
	}

	/// <summary>The shop: the two coin packs ("BuyFull", "BuyUnlimited", each with its price label) and the ads that give
	/// coins ("WatchAdButton", and "DoubleCoinsButton" for the last match's coins again).</summary>
	public static GameObject ShopWindow () {
		GameObject shop = Prefab ("ShopWindow", "Untagged");
		Label ("FullChargeLabel", shop.transform, 0.35f, 0.7f, "5,000 coins");
		Button ("BuyFull", shop.transform, 0.35f, 0.62f, "", typeof (BuyFullCharge));
		Label ("UnlimitedChargeLabel", shop.transform, 0.65f, 0.7f, "50,000 coins");
		Button ("BuyUnlimited", shop.transform, 0.65f, 0.62f, "", typeof (BuyUnlimitedCharge));
		Button ("WatchAdButton", shop.transform, 0.35f, 0.4f, "Watch an ad: 200 coins", typeof (WatchAdCoinReward));
		Button ("DoubleCoinsButton", shop.transform, 0.65f, 0.4f, "Watch an ad: double coins", typeof (WatchAdCoinReward))
			.GetComponent<WatchAdCoinReward> ().isDoubleCoins = true;
		return shop;
	}

	/// <summary>The stats window: the last match's results, a cell per player a room holds (22), filled from LMS_STATS.</summary>
	public static GameObject StatsWindow () {
		GameObject root = Prefab ("StatsWindow", "Untagged", typeof (LmsStatsController));
		LmsStatsController c = root.GetComponent<LmsStatsController> ();
		for (int i = 0; i < 22; i++) {
			float y = 0.85f - 0.035f * i;
			GameObject cell = Make ("PlayerCell " + i, root.transform);
			Label ("PlayerNameText", cell.transform, 0.3f, y, "");
			Label ("PlayerKillsText", cell.transform, 0.5f, y, "");
			Label ("PlayerDamageText", cell.transform, 0.65f, y, "");
			cell.SetActive (false);
			c.PlayerCells.Add (cell);
		}
		return root;
	}

	/// <summary>The contact window: rate, website, e-mail, recent changes and forum links.</summary>
	public static GameObject ContactWindow () {
		GameObject contact = Prefab ("ContactWindow", "Untagged", typeof (ContactPanelPrefab));
		string[] links = { "Button_Rate", "Button_Website", "Button_Email", "Button_Changes", "Button_Forum" };
		string[] labels = { "", "", "", "Changes", "Forum" };
		Type[] actions = { typeof (RateButton), typeof (WebsiteButton), typeof (EmailButton), typeof (ChangesButton), typeof (WebsiteButtonCustom) };
		for (int i = 0; i < links.Length; i++)
			Label (links [i] + "Text", Button (links [i], contact.transform, 0.2f + 0.15f * i, 0.5f, null, actions [i]).transform, 0.2f + 0.15f * i, 0.5f, labels [i]);
		contact.GetComponentInChildren<WebsiteButtonCustom> (true).url = "http://forum.game-site.example/";
		return contact;
	}

	/// <summary>The redeem-key window (tag RedeemKeyPanel): the key field and "RedeemKeyButton", then the outcome.</summary>
	public static GameObject RedeemWindow () {
		GameObject window = Prefab ("RedeemKeyWindow", "RedeemKeyPanel", typeof (RedeemPanel));
		RedeemPanel panel = window.GetComponent<RedeemPanel> ();
		panel.RedeemHolder = Make ("RedeemHolder", window.transform);
		Label ("RedeemPrompt", panel.RedeemHolder.transform, 0.5f, 0.6f, "Enter your key");
		panel.RedeemCodeTextField = Make ("CodeField", panel.RedeemHolder.transform, typeof (UnityEngine.UI.InputField)).GetComponent<UnityEngine.UI.InputField> ();
		Button ("RedeemKeyButton", panel.RedeemHolder.transform, 0.5f, 0.4f, "Redeem", typeof (RedeemKeyButton));
		panel.FinishHolder = Make ("FinishHolder", window.transform);
		panel.FinishMessageText = Label ("FinishMessage", panel.FinishHolder.transform, 0.5f, 0.5f, "");
		panel.FinishHolder.SetActive (false);
		return window;
	}

	/// <summary>The title's character and its customisation: both characters with their clothing galleries (slot 0 of
	/// each is "nothing worn"; each piece a label, so `show` tells what is worn), "Gender" (switch character),
	/// "CustomizeButton" (opens the customiser) and, in the customiser, "MaskLeft"/"MaskRight" (and Shirt, Pants) to
	/// browse and "BuyMask" (and BuyShirt, BuyPants) to buy the piece shown with coins.</summary>
	public static CharacterCustomization CharacterCustomisation (Transform parent) {
		GameObject male = Label ("MaleCharacter", parent, 0.85f, 0.74f, "Male").gameObject;
		GameObject female = Label ("FemaleCharacter", parent, 0.85f, 0.74f, "Female").gameObject;
		CharacterCustomization c = Make ("Customization", parent, typeof (CharacterCustomization)).GetComponent<CharacterCustomization> ();
		c.MaleHairObject = Piece ("MaleHair", male, 0.7f, "Hair", true);
		c.MaleTorsoObject = Piece ("MaleTorso", male, 0.62f, "Bare torso", true);
		c.MaleMasks = new[] { null, Piece ("Bandana", male, 0.66f, null, false), Piece ("Gas mask", male, 0.66f, null, false) };
		c.MaleMasksHideHair = new[] { false, false, true };
		c.MaleMaskPrices = new[] { 0, 100, 250 };
		c.MaleShirts = new[] { null, Piece ("Hoodie", male, 0.62f, null, false) };
		c.MaleShirtsPrices = new[] { 0, 0 };
		c.MalePants = new[] { null, Piece ("Jeans", male, 0.58f, null, false) };
		c.MalePantsPrices = new[] { 0, 80 };
		c.FemaleHairObject = Piece ("FemaleHair", female, 0.7f, "Hair", true);
		c.FemaleArmsObject = Piece ("FemaleArms", female, 0.62f, "Bare arms", true);
		c.FemaleLegsObject = Piece ("FemaleLegs", female, 0.58f, "Bare legs", true);
		c.FemaleMasks = new[] { null, Piece ("Veil", female, 0.66f, null, false) };
		c.FemaleMasksHideHair = new[] { false, true };
		c.FemaleMaskPrices = new[] { 0, 60 };
		c.FemaleShirts = new[] { null, Piece ("Blouse", female, 0.62f, null, false) };
		c.FemaleShirtsPrices = new[] { 0, 40 };
		c.FemalePants = new[] { null, Piece ("Skirt", female, 0.58f, null, false) };
		c.FemalePantsPrices = new[] { 0, 30 };

		GameObject customizer = Make ("ClothingCustomizer", parent);
		string[] types = { "mask", "shirt", "pants" }, kinds = { "Mask", "Shirt", "Pants" };
		GameObject[] holders = new GameObject [3];
		GUIText[] prices = new GUIText [3];
		for (int i = 0; i < 3; i++) {
			string kind = kinds [i];
			float y = 0.4f - 0.1f * i;
			foreach (string direction in new[] { "left", "right" }) {
				GameObject b = Button (kind + (direction == "left" ? "Left" : "Right"), customizer.transform, direction == "left" ? 0.7f : 0.94f, y, direction == "left" ? "<" : ">", typeof (CustomizeCharacterSwitchItem));
				b.GetComponent<CustomizeCharacterSwitchItem> ().switchClothingType = types [i];
				b.GetComponent<CustomizeCharacterSwitchItem> ().directionSwitch = direction;
			}
			holders [i] = Make ("Buy" + kind + "Holder", customizer.transform);
			Button ("Buy" + kind, holders [i].transform, 0.82f, y, null, typeof (BuyCharacterItem)).GetComponent<BuyCharacterItem> ().itemType = types [i];
			prices [i] = Label ("Buy" + kind + "Text", holders [i].transform, 0.82f, y, "");
		}
		c.BuyMaskHolder = holders [0];
		c.BuyMaskText = prices [0];
		c.BuyShirtHolder = holders [1];
		c.BuyShirtText = prices [1];
		c.BuyPantsHolder = holders [2];
		c.BuyPantsText = prices [2];
		customizer.SetActive (false);

		GameObject gender = Button ("Gender", parent, 0.8f, 0.82f, "Gender", typeof (ChangeGender), typeof (ChangeGenderBtn));
		gender.GetComponent<ChangeGender> ().MaleCharacterObject = male;
		gender.GetComponent<ChangeGender> ().FemaleCharacterObject = female;
		GameObject toggle = Button ("CustomizeButton", parent, 0.92f, 0.82f, "Customize", typeof (CustomizeCharacterToggle));
		toggle.GetComponent<GUITexture> ().texture = toggle.GetComponent<CustomizeCharacterToggle> ().shirtIconTexture = Picture ("shirtIcon");
		toggle.GetComponent<CustomizeCharacterToggle> ().ClothingCustomizer = customizer;
		return c;
	}

	/// <summary>A piece of a character: a label with the piece's name (or the text given), shown or not.</summary>
	static GameObject Piece (string name, GameObject character, float y, string text, bool active) {
		GameObject piece = Label (name, character.transform, 0.85f, y, text ?? name).gameObject;
		piece.SetActive (active);
		return piece;
	}

	/// <summary>The recent-changes window: it grows open; its rate button shows on Android only, the close button shuts it.</summary>
	public static GameObject UpdatesWindow () {
		GameObject updates = Prefab ("UpdatesWindow", "Untagged", typeof (WindowSlider), typeof (UpdatesPanel));
		updates.transform.localScale = Vector3.one * 0.5f;
		updates.GetComponent<UpdatesPanel> ().RateButton = Button ("Button_Rate", updates.transform, 0.35f, 0.3f, "Rate", typeof (RateButton));
		Button ("Button_Changes", updates.transform, 0.5f, 0.3f, "Changes", typeof (ChangesButton));
		Button ("Button_CloseUpdates", updates.transform, 0.65f, 0.3f, "Close", typeof (CloseUpdatesButton));
		return updates;
	}

	/// <summary>The developer's message panel, hidden until the remote settings carry a message.</summary>
	static void DevMessagePanel () {
		DevMessage dev = Make ("DevMessage", null, typeof (DevMessage)).GetComponent<DevMessage> ();
		dev.PanelHolder = Make ("DevMessagePanel", null);
		dev.panelText = Label ("DevMessageText", dev.PanelHolder.transform, 0.5f, 0.03f, "");
		dev.PanelHolder.SetActive (false);
	}

	/// <summary>The remote-settings server's part, once the game has started: the developer's four messages arrive.</summary>
	public static void RemoteSettingsArrive () {
		RemoteSettings.Arrive (new System.Collections.Generic.Dictionary<string, object> {
			{ "DevMsg0", "Servers restart at noon" }, { "DevMsg1", "New island soon" }, { "DevMsg2", "Thanks for playing" }, { "DevMsg3", "Report cheaters" } });
	}

	/// <summary>The "get more plays" prompt (tag PlaysPanel) as the title holds it: "yes" opens the shop, "no" closes it.</summary>
	static void GetPlaysPrompt () {
		GameObject prompt = Make ("GetPlaysPrompt", null);
		prompt.tag = "PlaysPanel";
		Label ("GetPlaysText", prompt.transform, 0.85f, 0.22f, "Get more plays?");
		Button ("yes", prompt.transform, 0.8f, 0.15f, "Yes", typeof (GetPlaysButtons));
		Button ("no", prompt.transform, 0.9f, 0.15f, "No", typeof (GetPlaysButtons));
	}
}
