using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>Menu and settings jobs M1–M5: windows and panels, confirm exit, language, settings, links.</summary>
public class MenuTests : GameTest, IDisposable {

	static readonly string[] AllLanguages = { "English", "French", "German", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian" };

	/// <summary>The translation table and the fog are engine-wide: back to English and no fog for the next test.</summary>
	void IDisposable.Dispose () {
		PlayerPrefs.DeleteKey ("CurrentLanguage");
		Languages.instance.UpdateLanguage ();
		RenderSettings.fog = false;
		Dispose ();
	}

	// ---- scene building ----

	/// <summary>The title scene (build index 0) with what MainMenuManager looks up there, plus the test's own objects.</summary>
	static MainMenuManager Title (Action<MainMenuManager> more) {
		MainMenuManager manager = null;
		Host.RegisterScene ("Titlescreen", 0, delegate {
			manager = Make ("_Manager", typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
			manager.configIconTexture = Tex ("config");
			manager.backIconTexture = Tex ("back");
			Make ("MainMenus", typeof (MainMenuSlider)).transform.position = new Vector3 (0.5f, 0.5f, 0f);
			Make ("TopBarPanel", typeof (TopPanelEffect));
			Make ("ConfigBackIcon", typeof (GUITexture));
			Make ("ClientMemory", typeof (ClientMemory));
			Make ("_SettingsManager", typeof (SettingsManager));
			WindowButton ("Button_Config_Window", 0.95f, 0.95f, "Config");
			if (more != null) more (manager);
		});
		Host.LoadScene ("Titlescreen");
		Host.Step ();
		return manager;
	}

	static Texture2D Tex (string name) { return new Texture2D (1, 1) { name = name }; }

	/// <summary>A prefab asset: out of the scene until the game instantiates it.</summary>
	static GameObject Prefab (string name, params Type[] components) {
		GameObject go = Make (name, components);
		Host.RegisterPrefab ("Tests/" + name, go);
		return go;
	}

	static GameObject Under (GameObject parent, GameObject child) {
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject WindowButton (string name, float x, float y, string window, string left = "", string right = "") {
		GameObject b = Button (name, x, y, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel));
		ButtonActionToggleWindowPanel a = b.GetComponent<ButtonActionToggleWindowPanel> ();
		a.window = window; a.leftPanel = left; a.rightPanel = right;
		return b;
	}

	static GameObject Find (string name) { return GameObject.Find (name); }

	static string Label (string button) { return Find (button).GetComponentInChildren<GUIText> ().text; }

	/// <summary>The shared confirm dialog: title and question texts, Yes (ConfirmExitEffect) and No (CancelBackAction).</summary>
	static GameObject ConfirmWindow (GameObject root) {
		ConfirmExitPrefab c = root.AddComponent<ConfirmExitPrefab> ();
		c.windowMainText = Under (root, Text ("WindowTitle").gameObject).GetComponent<GUIText> ();
		c.windowText = Under (root, Text ("WindowText").gameObject).GetComponent<GUIText> ();
		Under (Under (root, Button ("OverlapConfirmButton", 0.4f, 0.3f, typeof (ButtonEffect), typeof (ConfirmExitEffect))), Text ("YesText").gameObject);
		Under (Under (root, Button ("OverlapDeclineButton", 0.6f, 0.3f, typeof (ButtonEffect), typeof (CancelBackAction))), Text ("NoText").gameObject);
		return root;
	}

	static void Flags (Component selectorOrPanel) {
		foreach (string l in AllLanguages) selectorOrPanel.GetType ().GetField (l + "Flag").SetValue (selectorOrPanel, Tex (l));
	}

	/// <summary>The language overlap window (tag LanguagePanel) with twelve "Flag N" buttons, the main flag that opens
	/// it, and the title labels.</summary>
	static void LanguageScene (MainMenuManager m) {
		GameObject panel = Prefab ("LanguagePanel", typeof (LanguagePanel));
		panel.tag = "LanguagePanel";
		Flags (panel.GetComponent<LanguagePanel> ());
		panel.GetComponent<LanguagePanel> ().flags = Enumerable.Range (0, 12)
			.Select (i => Under (panel, Button ("Flag " + i, 0.15f + 0.06f * i, 0.5f, typeof (ButtonEffect), typeof (ChooseLanguage)))).ToArray ();
		m.LanguagePanelPrefab = panel;
		Flags (Button ("MainLanguageFlag", 0.05f, 0.9f, typeof (ButtonEffect), typeof (LanguageSelector), typeof (LanguagePanelAction)).GetComponent<LanguageSelector> ());
		foreach (string t in new[] { "StartText", "SettingsText", "ExitText", "BuyText" }) Text (t);
	}

	static string[] ShownFlags () {
		return GameObject.FindWithTag ("LanguagePanel").GetComponent<LanguagePanel> ().flags.Select (f => f.GetComponent<GUITexture> ().texture.name).ToArray ();
	}

	/// <summary>The settings window (tag ConfigPanel): tab 0 holds graphics, grass, particles and the camera
	/// sensitivity knob; tab 1 (hidden) holds fog and water.</summary>
	static GameObject SettingsWindow () {
		GameObject window = Prefab ("ConfigWindow", typeof (SettingsPanelPrefab));
		window.tag = "ConfigPanel";
		SettingsPanelPrefab panel = window.GetComponent<SettingsPanelPrefab> ();
		panel.ActiveTabButtonImage = Tex ("active");
		panel.InactiveTabButtonImage = Tex ("inactive");
		panel.TabObjects = new[] { 0, 1 }.Select (i => Under (window, Button ("Tab " + i, 0.3f + 0.15f * i, 0.85f, typeof (ButtonEffect), typeof (SettingsTabActionButton)))).ToArray ();
		GameObject graphics = Under (window, Make ("GraphicsTab")), world = Under (window, Make ("WorldTab"));
		world.SetActive (false);
		panel.TabContents = new[] { graphics, world };
		Row (graphics, typeof (GraphicsQuality), 0.7f, "Low", "Medium", "High");
		Row (graphics, typeof (GrassDensity), 0.6f, "None", "Low", "Medium", "High");
		Row (graphics, typeof (ParticleSetting), 0.5f, "Off", "On");
		SliderKnobDraw knob = Under (graphics, Button ("Knob_CameraSensitivity", 0.5f, 0.4f, typeof (SliderKnobDraw))).GetComponent<SliderKnobDraw> ();
		knob.MinDragX = 0.34f; knob.MaxDragX = 0.70f;
		Row (world, typeof (FogSetting), 0.7f, "Off", "On");
		Row (world, typeof (WaterSetting), 0.6f, "Low", "High");
		return window;
	}

	/// <summary>A setting component whose Checkboxes are its children, each a SettingCheckbox with a Tick.</summary>
	static void Row (GameObject tab, Type setting, float y, params string[] choices) {
		GameObject row = Under (tab, Make (setting.Name, setting));
		GameObject[] boxes = new GameObject [choices.Length];
		for (int i = 0; i < choices.Length; i++) {
			boxes [i] = Under (row, Button (setting.Name + " " + choices [i], 0.3f + 0.1f * i, y, typeof (SettingCheckbox)));
			boxes [i].GetComponent<SettingCheckbox> ().thisSetting = choices [i];
			Under (boxes [i], Make ("Tick", typeof (GUITexture)));
		}
		setting.GetField ("Checkboxes").SetValue (row.GetComponent (setting), boxes);
	}

	static bool Ticked (string box) { return Find (box).transform.Find ("Tick").GetComponent<GUITexture> ().enabled; }

	/// <summary>Presses the knob, moves the held mouse to a screen x, releases.</summary>
	static void Drag (GameObject knob, float toScreenX) {
		Rect r = knob.GetComponent<GUITexture> ().GetScreenRect ();
		Host.MouseDown (r.center);
		Host.Step ();
		Host.MouseDown (new Vector2 (toScreenX, r.center.y));
		Host.Step ();
		Host.MouseUp ();
		Host.Step ();
	}

	static void JoinRoom () {
		PhotonNetwork.ConnectUsingSettings ("1.0");
		Host.Step (3);
		PhotonNetwork.CreateRoom ("match");
		Host.Step (3);
		Assert.True (PhotonNetwork.inRoom);
	}

	// ---- M1 windows and panels ----

	[Fact]
	public void TheConfigButtonOpensItsWindowTurnsIntoBackAndClosesItAgain () {
		Title (m => m.ConfigWindowPrefab = Prefab ("ConfigWindow"));
		GameObject config = Find ("Button_Config_Window");
		Click (config);
		Host.Wait (0.5f);
		Assert.NotNull (Find ("ConfigWindow(Clone)"));
		Assert.Equal ("Back", config.GetComponent<ButtonActionToggleWindowPanel> ().window);
		Assert.Equal ("back", Find ("ConfigBackIcon").GetComponent<GUITexture> ().texture.name);
		Assert.Equal (-0.5, Find ("MainMenus").transform.position.x, 0.001);
		Click (config);
		Host.Wait (0.5f);
		Assert.Null (Find ("ConfigWindow(Clone)"));
		Assert.Equal ("Config", config.GetComponent<ButtonActionToggleWindowPanel> ().window);
		Assert.Equal ("config", Find ("ConfigBackIcon").GetComponent<GUITexture> ().texture.name);
		Assert.Equal (0.5, Find ("MainMenus").transform.position.x, 0.001);
	}

	[Fact]
	public void AskingAgainClosesAWindowAndBackWalksThePanelHistoryThenAsksToExit () {
		Title (m => {
			m.InventoryPanelPrefab = Prefab ("InventoryPanel");
			m.EquipPanelPrefab = Prefab ("EquipPanel");
			m.StatsWindowPrefab = Prefab ("StatsWindow");
			m.ConfirmGameExitPrefab = Prefab ("ConfirmExit");
			WindowButton ("Button_Inventory", 0.1f, 0.1f, "", "Inventory", "Equip");
			WindowButton ("Button_Stats", 0.2f, 0.1f, "Stats");
			Button ("Button_Back", 0.3f, 0.1f, typeof (ButtonEffect), typeof (CancelBackAction));
		});
		Click (Find ("Button_Stats"));
		Assert.NotNull (Find ("StatsWindow(Clone)"));
		Click (Find ("Button_Stats"));
		Assert.Null (Find ("StatsWindow(Clone)"));

		Click (Find ("Button_Inventory"));
		Assert.NotNull (Find ("InventoryPanel(Clone)"));
		Assert.NotNull (Find ("EquipPanel(Clone)"));
		Click (Find ("Button_Stats"));
		Assert.NotNull (Find ("StatsWindow(Clone)"));
		Assert.Null (Find ("InventoryPanel(Clone)"));
		Assert.Null (Find ("EquipPanel(Clone)"));

		Click (Find ("Button_Back"));
		Assert.Null (Find ("StatsWindow(Clone)"));
		Assert.NotNull (Find ("InventoryPanel(Clone)"));
		Assert.NotNull (Find ("EquipPanel(Clone)"));
		Click (Find ("Button_Back"));
		Assert.Null (Find ("InventoryPanel(Clone)"));
		Assert.Null (Find ("EquipPanel(Clone)"));
		Assert.Null (Find ("ConfirmExit(Clone)"));
		Click (Find ("Button_Back"));
		Assert.NotNull (Find ("ConfirmExit(Clone)"));
	}

	[Fact]
	public void TheUpdatesWindowGrowsOpenHidesRateOffAndroidAndItsCloseButtonsWork () {
		Title (m => {
			GameObject updates = Prefab ("UpdatesWindow", typeof (WindowSlider), typeof (UpdatesPanel));
			updates.transform.localScale = Vector3.one * 0.5f;
			updates.GetComponent<UpdatesPanel> ().RateButton = Under (updates, Button ("Button_Rate", 0.4f, 0.3f, typeof (ButtonEffect), typeof (RateButton)));
			Under (updates, Button ("Button_CloseUpdates", 0.6f, 0.3f, typeof (ButtonEffect), typeof (CloseUpdatesButton)));
			m.UpdatesScreenPrefab = updates;
			WindowButton ("Button_Updates", 0.1f, 0.1f, "Updates");
			Under (Make ("StatPanel"), Button ("Button_CloseStats", 0.8f, 0.1f, typeof (ButtonEffect), typeof (CloseStatPanelButton)));
		});
		Click (Find ("Button_Updates"));
		GameObject window = Find ("UpdatesWindow(Clone)");
		Assert.True (window.transform.localScale.x < 1f);
		Host.Wait (0.4f);
		Assert.Equal (1f, window.transform.localScale.x);
		Assert.False (window.transform.Find ("Button_Rate").gameObject.activeSelf);
		Click (Find ("Button_CloseUpdates"));
		Assert.Null (Find ("UpdatesWindow(Clone)"));
		Assert.Equal ("", Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Click (Find ("Button_CloseStats"));
		Assert.Null (Find ("StatPanel"));
	}

	// ---- M2 confirm exit ----

	[Fact]
	public void TheExitQuestionIsAskedInTheChosenLanguageAndYesQuitsTheGame () {
		PlayerPrefs.SetString ("CurrentLanguage", "French");
		Languages.instance.UpdateLanguage ();
		Title (m => {
			m.ConfirmGameExitPrefab = ConfirmWindow (Prefab ("ConfirmExit"));
			Button ("Button_Exit", 0.5f, 0.1f, typeof (ButtonEffect), typeof (CancelBackAction));
		});
		Click (Find ("Button_Exit"));
		Host.Step ();
		ConfirmExitPrefab window = Find ("ConfirmExit(Clone)").GetComponent<ConfirmExitPrefab> ();
		Assert.Equal ("Quitter le jeu", window.windowMainText.text);
		Assert.Equal ("Voulez-vous vraiment quitter le jeu?", window.windowText.text);
		Assert.Equal ("Oui", Label ("OverlapConfirmButton"));
		Assert.Equal ("Non", Label ("OverlapDeclineButton"));
		Assert.False (Host.QuitRequested);
		Click (Find ("OverlapConfirmButton"));
		Assert.True (Host.QuitRequested);
	}

	[Fact]
	public void NoGoesBackAndInAMatchYesLeavesTheRoomForTheTitle () {
		Title (m => {
			m.ConfirmGameExitPrefab = ConfirmWindow (Prefab ("ConfirmExit"));
			Button ("Button_Exit", 0.5f, 0.1f, typeof (ButtonEffect), typeof (CancelBackAction));
		});
		Click (Find ("Button_Exit"));
		Click (Find ("OverlapDeclineButton"));
		Assert.Null (Find ("ConfirmExit(Clone)"));
		Host.Wait (0.5f);
		Assert.Equal (0.5, Find ("MainMenus").transform.position.x, 0.001);

		Host.RegisterScene ("Island", 3, delegate { ConfirmWindow (Make ("ConfirmExit")); });
		JoinRoom ();
		Host.LoadScene ("Island");
		Host.Step ();
		ConfirmExitPrefab window = Find ("ConfirmExit").GetComponent<ConfirmExitPrefab> ();
		Assert.Equal ("Back", window.windowMainText.text);
		Assert.Equal ("Are you sure you would like to exit to main menu?", window.windowText.text);
		Click (Find ("OverlapConfirmButton"));
		Host.Step (2);
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.False (PhotonNetwork.inRoom);
		Assert.False (PhotonNetwork.connected);
		Assert.False (Host.QuitRequested);
	}

	// ---- M3 choose a language ----

	[Fact]
	public void ChoosingAFlagStoresTheLanguageAndTranslatesTheTitle () {
		Title (LanguageScene);
		Assert.Equal ("Start Game", Find ("StartText").GetComponent<GUIText> ().text);
		Click (Find ("MainLanguageFlag"));
		Host.Step ();
		Assert.Equal (AllLanguages.Skip (1), ShownFlags ());
		Click (Find ("Flag 0"));
		Assert.Equal ("French", PlayerPrefs.GetString ("CurrentLanguage"));
		Assert.Null (GameObject.FindWithTag ("LanguagePanel"));
		Assert.Equal ("French", Find ("MainLanguageFlag").GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("Commencer", Find ("StartText").GetComponent<GUIText> ().text);
		Assert.Equal ("Paramètres", Find ("SettingsText").GetComponent<GUIText> ().text);
		Assert.Equal ("Quitter le jeu", Find ("ExitText").GetComponent<GUIText> ().text);
		Assert.Equal ("Acheter", Find ("BuyText").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void AStoredLanguageLabelsTheTitleAtStartAndIsLeftOutOfThePanel () {
		PlayerPrefs.SetString ("CurrentLanguage", "German");
		Languages.instance.UpdateLanguage ();
		Title (LanguageScene);
		Assert.Equal ("Spiel starten", Find ("StartText").GetComponent<GUIText> ().text);
		Assert.Equal ("German", Find ("MainLanguageFlag").GetComponent<GUITexture> ().texture.name);
		Click (Find ("MainLanguageFlag"));
		Host.Step ();
		Assert.Equal (AllLanguages.Where (l => l != "German"), ShownFlags ());
		Click (Find ("Flag 2"));
		Assert.Equal ("Italian", PlayerPrefs.GetString ("CurrentLanguage"));
		Assert.Equal ("Inizia", Find ("StartText").GetComponent<GUIText> ().text);
	}

	// ---- M4 settings ----

	[Fact]
	public void ATabShowsItsSettingsAndACheckboxTicksStoresAndAppliesTheChoice () {
		UnityStandardAssets.Water.Water water = null;
		Title (m => {
			m.ConfigWindowPrefab = SettingsWindow ();
			GameObject sea = Make ("Sea", typeof (UnityStandardAssets.Water.Water));
			sea.tag = "Water";
			water = sea.GetComponent<UnityStandardAssets.Water.Water> ();
		});
		Click (Find ("Button_Config_Window"));
		Assert.NotNull (Find ("GraphicsTab"));
		Assert.Null (Find ("WorldTab"));
		Click (Find ("Tab 1"));
		Assert.Null (Find ("GraphicsTab"));
		Assert.NotNull (Find ("WorldTab"));
		Assert.Equal ("active", Find ("Tab 1").GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("inactive", Find ("Tab 0").GetComponent<GUITexture> ().texture.name);
		Assert.False (RenderSettings.fog);

		Click (Find ("FogSetting On"));
		Click (Find ("WaterSetting Low"));
		Assert.True (Ticked ("FogSetting On"));
		Assert.False (Ticked ("FogSetting Off"));
		Assert.True (Ticked ("WaterSetting Low"));
		Assert.True (RenderSettings.fog);
		Assert.Equal (UnityStandardAssets.Water.Water.WaterMode.Simple, water.waterMode);
		Assert.Equal ("On", ClientMemory.GetString ("FogSetting"));
		Assert.Equal ("Low", ClientMemory.GetString ("WaterSetting"));
	}

	[Fact]
	public void EveryChoiceIsStoredAndTickedAgainWhenTheWindowReopens () {
		Title (m => m.ConfigWindowPrefab = SettingsWindow ());
		GameObject config = Find ("Button_Config_Window");
		Click (config);
		Click (Find ("GraphicsQuality High"));
		Click (Find ("GrassDensity Low"));
		Click (Find ("ParticleSetting Off"));
		Click (config);
		Assert.Null (Find ("ConfigWindow(Clone)"));
		Click (config);
		Host.Step ();
		Assert.True (Ticked ("GraphicsQuality High"));
		Assert.False (Ticked ("GraphicsQuality Low"));
		Assert.True (Ticked ("GrassDensity Low"));
		Assert.False (Ticked ("GrassDensity None"));
		Assert.True (Ticked ("ParticleSetting Off"));
		Host.Wait (10f);
		Assert.Equal ("High", PlayerPrefs.GetString ("GraphicsSetting"));
		Assert.Equal ("Low", PlayerPrefs.GetString ("GrassDensity"));
		Assert.Equal ("Off", PlayerPrefs.GetString ("ParticleSetting"));
	}

	[Fact]
	public void TheGraphicsGrassAndParticleChoicesAreApplied () {
		Terrain terrain = null;
		BulletEffectsSoundsManager effects = null;
		Title (m => {
			m.ConfigWindowPrefab = SettingsWindow ();
			terrain = Make ("Terrain", typeof (Terrain)).GetComponent<Terrain> ();
			effects = Make ("BulletEffects", typeof (BulletEffectsSoundsManager)).GetComponent<BulletEffectsSoundsManager> ();
			effects.ImpactEffectPrefabs [5] = Prefab ("GroundImpact");
		});
		Click (Find ("Button_Config_Window"));
		Click (Find ("GraphicsQuality Low"));
		Click (Find ("GrassDensity None"));
		Click (Find ("ParticleSetting Off"));
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Assert.Equal (0f, terrain.detailObjectDensity);
		effects.DoParticleEffects (Vector3.zero, "Sand", "");
		Assert.Null (Find ("GroundImpact(Clone)"));
		Click (Find ("ParticleSetting On"));
		effects.DoParticleEffects (Vector3.zero, "Sand", "");
		Assert.NotNull (Find ("GroundImpact(Clone)"));
	}

	[Fact]
	public void TheCameraSensitivityKnobSetsTheCameraOfTheNextGame () {
		Title (m => m.ConfigWindowPrefab = SettingsWindow ());
		Host.RegisterScene ("Island", 3, delegate {
			Make ("Main Camera", typeof (Camera), typeof (OrbitCamera)).tag = "MainCamera";
		});
		Click (Find ("Button_Config_Window"));
		Host.Wait (1.1f);
		GameObject knob = Find ("Knob_CameraSensitivity");
		Assert.Equal (0.34, knob.transform.position.x, 0.001);
		Drag (knob, 1000f);
		Assert.Equal (0.70, knob.transform.position.x, 0.001);
		Assert.Equal (0.99, PlayerPrefs.GetFloat ("AimSensitivity"), 0.001);
		Host.LoadScene ("Island");
		Host.Step ();
		Assert.Equal (1f + 0.99f * 9f, Camera.main.GetComponent<OrbitCamera> ().MOUSE_SENSITIVITY, 0.01);
	}

	/// <summary>SliderKnob keeps its value in ClientMemory only; the memory's write-back to PlayerPrefs is what joins it
	/// to the settings knob, which reads PlayerPrefs.</summary>
	[Fact]
	public void TheOtherSensitivityKnobReachesTheSettingsKnobThroughTheMemoryWriteBack () {
		Title (m => {
			m.ConfigWindowPrefab = SettingsWindow ();
			SliderKnob aim = Button ("AimKnob", 0.25f, 0.3f, typeof (SliderKnob)).GetComponent<SliderKnob> ();
			aim.MinDragX = 0.25f; aim.MaxDragX = 0.75f;
		});
		Drag (Find ("AimKnob"), 640f);
		Assert.Equal (0.5, ClientMemory.GetFloat ("AimSensitivity"), 0.01);
		Assert.Equal (0.5, Find ("AimKnob").transform.position.x, 0.01);
		Host.Wait (10f);
		Assert.Equal (0.5, PlayerPrefs.GetFloat ("AimSensitivity"), 0.01);
		Click (Find ("Button_Config_Window"));
		Host.Wait (1.1f);
		Assert.Equal (0.34 + 0.5 * 0.37, Find ("Knob_CameraSensitivity").transform.position.x, 0.01);
	}

	[Fact]
	public void TheMusicAndSoundTogglesSwitchTheThemeAndTheListener () {
		Title (m => {
			Make ("ThemeMusic", typeof (AudioSource));
			Make ("Main Camera", typeof (Camera), typeof (AudioListener)).tag = "MainCamera";
			MusicVolumeToggle music = Button ("Button_Music", 0.1f, 0.1f, typeof (ButtonEffect), typeof (MusicVolumeToggle)).GetComponent<MusicVolumeToggle> ();
			music.Speaker = Tex ("speaker");
			music.mutedSpeaker = Tex ("muted");
			Under (Button ("SoundEffects", 0.3f, 0.1f, typeof (CheckboxEffect)), Make ("Tick"));
		});
		AudioSource theme = Find ("ThemeMusic").GetComponent<AudioSource> ();
		GUITexture speaker = Find ("Button_Music").GetComponent<GUITexture> ();
		Assert.Equal (0.3f, theme.volume);
		Assert.Equal ("speaker", speaker.texture.name);
		Click (Find ("Button_Music"));
		Assert.Equal (0f, theme.volume);
		Assert.Equal ("muted", speaker.texture.name);
		Assert.Equal (-1, PlayerPrefs.GetInt ("MusicVolume"));
		Click (Find ("Button_Music"));
		Assert.Equal (0.3f, theme.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("MusicVolume"));

		GameObject tick = Find ("SoundEffects").transform.Find ("Tick").gameObject;
		AudioListener listener = Camera.main.GetComponent<AudioListener> ();
		Assert.False (tick.activeSelf);
		Click (Find ("SoundEffects"));
		Assert.True (tick.activeSelf);
		Assert.True (listener.enabled);
		Assert.Equal (1, ClientMemory.GetInt ("SoundEffects"));
		Click (Find ("SoundEffects"));
		Assert.False (tick.activeSelf);
		Assert.False (listener.enabled);
		Assert.Equal (-1, ClientMemory.GetInt ("SoundEffects"));
	}

	// ---- M5 links and messages ----

	[Fact]
	public void TheContactWindowLabelsItsLinksAndEachOpensItsAddress () {
		string[] links = { "Button_Rate", "Button_Website", "Button_Email", "Button_Changes", "Button_Forum" };
		Type[] actions = { typeof (RateButton), typeof (WebsiteButton), typeof (EmailButton), typeof (ChangesButton), typeof (WebsiteButtonCustom) };
		Title (m => {
			GameObject contact = Prefab ("ContactWindow", typeof (ContactPanelPrefab));
			for (int i = 0; i < links.Length; i++)
				Under (Under (contact, Button (links [i], 0.2f + 0.15f * i, 0.5f, typeof (ButtonEffect), actions [i])), Text (links [i] + "Text").gameObject);
			contact.GetComponentInChildren<WebsiteButtonCustom> (true).url = "http://forum.game-site.example/";
			m.ContactPrefab = contact;
			WindowButton ("Button_Contact", 0.1f, 0.1f, "Contact");
		});
		Click (Find ("Button_Contact"));
		Host.Step ();
		Assert.Equal ("Rate!", Label ("Button_Rate"));
		Assert.Equal ("Twitter", Label ("Button_Website"));
		Assert.Equal ("Contact", Label ("Button_Email"));
		foreach (string link in links) Click (Find (link));
		Assert.Equal (5, Host.OpenedUrls.Count);
		Assert.StartsWith ("market://details?id=", Host.OpenedUrls [0]);
		Assert.Equal ("http://game-site.example", Host.OpenedUrls [1]);
		Assert.Equal ("mailto:contact@game-site.example?subject=Ingame%20Contact&body=", Host.OpenedUrls [2]);
		Assert.Equal ("http://www.game-site.example/recent-changes/", Host.OpenedUrls [3]);
		Assert.Equal ("http://forum.game-site.example/", Host.OpenedUrls [4]);
	}

	[Fact]
	public void AfterAMatchTheShareButtonsOpenTheirPagesAndNameThePlace () {
		Host.Build (delegate {
			Button ("Share_Facebook", 0.2f, 0.2f, typeof (ButtonEffect), typeof (ShareScoreFacebook));
			Button ("Share_Google", 0.4f, 0.2f, typeof (ButtonEffect), typeof (ShareScoreGoogle));
			Button ("Share_Twitter", 0.6f, 0.2f, typeof (ButtonEffect), typeof (ShareScoreTwitter));
		});
		JoinRoom ();
		PhotonNetwork.room.SetCustomProperties (new Hashtable { { "PlayersLeftCount", 1 } });
		foreach (string b in new[] { "Share_Facebook", "Share_Google", "Share_Twitter" }) Click (Find (b));
		Assert.Equal (3, Host.OpenedUrls.Count);
		Assert.StartsWith ("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=", Host.OpenedUrls [0]);
		Assert.StartsWith ("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=", Host.OpenedUrls [1]);
		Assert.StartsWith ("https://twitter.com/intent/tweet?text=I%20just%20came%201st%20on%20", Host.OpenedUrls [2]);
	}

	[Fact]
	public void ADeveloperMessageShowsOnlyWhenTheRemoteSettingsCarryOne () {
		DevMessage dev = null;
		Host.Build (delegate {
			dev = Make ("DevMessage", typeof (DevMessage)).GetComponent<DevMessage> ();
			dev.PanelHolder = Make ("DevMessagePanel");
			dev.panelText = Under (dev.PanelHolder, Text ("DevMessageText").gameObject).GetComponent<GUIText> ();
			dev.PanelHolder.SetActive (false);
		});
		Host.Step ();
		RemoteSettings.Arrive (new Dictionary<string, object> ());
		Assert.False (dev.PanelHolder.activeSelf);
		Dictionary<string, object> remote = new Dictionary<string, object> {
			{ "DevMsg0", "Servers restart at noon" }, { "DevMsg1", "New island soon" }, { "DevMsg2", "Thanks for playing" }, { "DevMsg3", "Report cheaters" } };
		RemoteSettings.Arrive (remote);
		Assert.True (dev.PanelHolder.activeSelf);
		Assert.Contains (dev.panelText.text, remote.Values.Cast<string> ());
	}

	[Fact]
	public void StatusAndWarningTextsShowForThreeSecondsThenFadeAndGo () {
		Host.Build (delegate {
			GameObject status = Make ("StatusBarText", typeof (GUITexture), typeof (StatusBarTextPrefab));
			Under (status, Text ("StatusText").gameObject);
			Host.RegisterPrefab ("Prefabs/UI/StatusBarText", status);
			Under (Make ("WarningText", typeof (WarningTextPrefab)), Text ("WarningLabel").gameObject);
		});
		Host.Step ();
		UIFunctions.DoStatusBarWarning ("Inventory full");
		Host.Wait (2.8f);
		GUIText status = Find ("StatusBarText(Clone)").GetComponentInChildren<GUIText> ();
		Assert.Equal ("Inventory full", status.text);
		Assert.Equal (1f, status.color.a);
		Assert.Equal (1f, Find ("WarningLabel").GetComponent<GUIText> ().color.a);
		Host.Wait (1f);
		Assert.InRange (status.color.a, 0.1f, 0.9f);
		Assert.InRange (Find ("WarningLabel").GetComponent<GUIText> ().color.a, 0.1f, 0.9f);
		Host.Wait (2f);
		Assert.Null (Find ("StatusBarText(Clone)"));
		Assert.Null (Find ("WarningText"));
	}

	[Fact]
	public void TheScreenFadeDarkensThenWritesMemoryAndLoadsTheLoadingScreen () {
		GameObject fade = null;
		Host.RegisterScene ("LoadingScreen", 2, delegate { });
		Host.Build (delegate {
			fade = Make ("ScreenFade", typeof (GUITexture), typeof (ScreenFader));
			Host.RegisterPrefab ("Prefabs/UI/ScreenFade", fade);
		});
		ClientMemory.Set ("PlayerName", "Ann");
		GUITexture clone = ((GameObject)UnityEngine.Object.Instantiate (fade)).GetComponent<GUITexture> ();
		Host.Wait (3f);
		Assert.InRange (clone.color.a, 0.3f, 0.5f);
		Assert.Equal (new Rect (0, 0, Screen.width, Screen.height), clone.pixelInset);
		Assert.False (PlayerPrefs.HasKey ("PlayerName"));
		Host.Wait (1f);
		Assert.Equal ("LoadingScreen", Application.loadedLevelName);
		Assert.Equal ("Ann", PlayerPrefs.GetString ("PlayerName"));
	}

	[Fact]
	public void TheWearButtonHidesForAClubAFloatingLabelFacesTheCameraAndTheModeButtonIsQuiet () {
		GameObject label = null;
		Host.Build (delegate {
			Make ("Main Camera", typeof (Camera)).tag = "MainCamera";
			Camera.main.transform.position = new Vector3 (0f, 5f, -10f);
			GameScreenButtonDisplay wear = Button ("ClothesWearButton", 0.8f, 0.2f, typeof (GameScreenButtonDisplay)).GetComponent<GameScreenButtonDisplay> ();
			wear.ButtonTexture = Tex ("button");
			wear.transparentTexture = Tex ("transparent");
			Under (wear.gameObject, Text ("ThisButtonText").gameObject).GetComponent<GUIText> ().text = "Wear";
			label = Make ("CrateLabel", typeof (InteractiveTextRotate));
			label.transform.position = new Vector3 (3f, 1f, 0f);
			Button ("GameModeButton", 0.5f, 0.2f, typeof (ButtonEffect), typeof (GameModeAction)).GetComponent<GameModeAction> ().currentMode = "Solo";
		});
		Host.Step ();
		UIFunctions.DoClothingWearButton ();
		Assert.Equal ("transparent", Find ("ClothesWearButton").GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("", Label ("ClothesWearButton"));
		Assert.Equal (0f, label.transform.forward.y, 3);
		Vector3 toCamera = Camera.main.transform.position - label.transform.position;
		toCamera.y = 0f;
		Assert.Equal (-1f, Vector3.Dot (label.transform.forward, toCamera.normalized), 3);
		Click (Find ("GameModeButton"));
		Assert.Equal ("Solo", Find ("GameModeButton").GetComponent<GameModeAction> ().currentMode);
		Assert.Empty (Host.OpenedUrls);
	}
}
