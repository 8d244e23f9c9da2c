/*
 * Exercises the title menu, settings window, language panel, exit dialog and in-match overlays by
 * building small scenes through Host and Scenes and then driving them with clicks, mouse drags and
 * waits on the simulated clock. Each test loads or builds a scene, finds objects by their scene
 * names, clicks, and then checks the resulting objects, PlayerPrefs, ClientMemory and engine
 * settings. PlayerPrefs shows what ClientMemory has written back; the tests only expect it after a
 * wait. The language and fog are engine-wide state, so the teardown resets them between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Menu and settings jobs M1–M5: windows and panels, confirm exit, language, settings, links.</summary>
public class MenuTests : GameTest, IDisposable {

	/// <summary>
	/// Order matters: the language panel is expected to list these flags in this order with the
	/// current language left out. So with English current, "Flag 0" is French; with German current,
	/// the list runs English, French, Italian, so "Flag 2" is Italian.
	/// </summary>
	static readonly string[] AllLanguages = { "English", "French", "German", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian" };

	/// <summary>The translation table and the fog are engine-wide: back to English and no fog for the next test.</summary>
	void IDisposable.Dispose () {
		// Deleting the key and then calling UpdateLanguage drops any language a test chose, so the
		// next test's labels are expected in English again. After that the inherited Dispose runs.
		PlayerPrefs.DeleteKey ("CurrentLanguage");
		Languages.instance.UpdateLanguage ();
		RenderSettings.fog = false;
		Dispose ();
	}

	// ---- scene building ----

	/// <summary>The title scene (build index 0) as the example builds it, plus the test's own objects.</summary>
	static MainMenuManager Title (Action<MainMenuManager> more = null) {
		// The callback runs inside scene building, after the stock title is built, so a test's
		// extra objects and prefab fields belong to the scene before its first frame.
		Host.RegisterScene ("Titlescreen", 0, delegate {
			Scenes.BuildTitle ();
			if (more != null) more (Find ("_Manager").GetComponent<MainMenuManager> ());
		});
		Host.LoadScene ("Titlescreen");
		// One step lets the freshly loaded scene come up before the manager is looked up again and
		// returned.
		Host.Step ();
		return Find ("_Manager").GetComponent<MainMenuManager> ();
	}

	/// <summary>The title with the settings window opened by its config button, which is Back from then on.</summary>
	static GameObject TitleSettings (Action<MainMenuManager> more = null) {
		// Title is loaded first because the config button only exists in that scene; the same
		// button object is returned so tests can click it again to close the window.
		Title (more);
		GameObject config = Find ("Button_Config_Window");
		Click (config);
		return config;
	}

	static GameObject Find (string name) { return GameObject.Find (name); }

	/// <summary>
	/// Reads the first GUIText under the named object, which is the button's caption.
	/// </summary>
	static string Label (string button) { return Find (button).GetComponentInChildren<GUIText> ().text; }

	static string[] ShownFlags () {
		// Returns the texture names of the open panel's flags, in the panel's own order, so they
		// can be compared against AllLanguages.
		return GameObject.FindWithTag ("LanguagePanel").GetComponent<LanguagePanel> ().flags.Select (f => f.GetComponent<GUITexture> ().texture.name).ToArray ();
	}

	/// <summary>
	/// A box counts as ticked when its child "Tick" has its GUITexture enabled. The sound toggle is
	/// checked through activeSelf instead.
	/// </summary>
	static bool Ticked (string box) { return Find (box).transform.Find ("Tick").GetComponent<GUITexture> ().enabled; }

	/// <summary>Presses the knob, moves the held mouse to a screen x, releases.</summary>
	static void Drag (GameObject knob, float toScreenX) {
		// The knob is grabbed at the centre of its own screen rect, so the press lands on it
		// whatever its current value.
		Rect r = knob.GetComponent<GUITexture> ().GetScreenRect ();
		// Press, move and release each get their own step, so the knob sees a held button in one
		// frame and a release in a later one.
		Host.MouseDown (r.center);
		Host.Step ();
		Host.MouseDown (new Vector2 (toScreenX, r.center.y));
		Host.Step ();
		Host.MouseUp ();
		Host.Step ();
	}

	// ---- M1 windows and panels ----

	[Fact]
	public void TheConfigButtonOpensItsWindowTurnsIntoBackAndClosesItAgain () {
		Title ();
		GameObject config = Find ("Button_Config_Window");
		Click (config);
		// Half a second lets the menu slide finish; the config button's window field then reads
		// "Back" and MainMenus sits at x -1, and both return to "Config" and 0 after the second
		// click.
		Host.Wait (0.5f);
		Assert.NotNull (Find ("ConfigWindow(Clone)"));
		Assert.Equal ("Back", config.GetComponent<ButtonActionToggleWindowPanel> ().window);
		Assert.Equal ("back", Find ("ConfigBackIcon").GetComponent<GUITexture> ().texture.name);
		Assert.Equal (-1, Find ("MainMenus").transform.position.x, 0.001);
		Click (config);
		Host.Wait (0.5f);
		Assert.Null (Find ("ConfigWindow(Clone)"));
		Assert.Equal ("Config", config.GetComponent<ButtonActionToggleWindowPanel> ().window);
		Assert.Equal ("config", Find ("ConfigBackIcon").GetComponent<GUITexture> ().texture.name);
		Assert.Equal (0, Find ("MainMenus").transform.position.x, 0.001);
	}

	/// <summary>The title with two panels and buttons that stay on screen while windows are open, as the match's HUD
	/// buttons do: the panels, the contact window, and Back as the phone's back key.</summary>
	[Fact]
	public void AskingAgainClosesAWindowAndBackWalksThePanelHistoryThenAsksToExit () {
		Title (m => {
			m.InventoryPanelPrefab = Scenes.Prefab ("InventoryPanel", "Untagged");
			m.EquipPanelPrefab = Scenes.Prefab ("EquipPanel", "Untagged");
			ButtonActionToggleWindowPanel panels = Button ("Button_Inventory", 0.3f, 0.1f, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ();
			panels.leftPanel = "Inventory";
			panels.rightPanel = "Equip";
			Button ("Button_Contact", 0.4f, 0.1f, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Contact";
			Button ("Button_Back", 0.7f, 0.1f, typeof (ButtonEffect), typeof (CancelBackAction));
		});
		// Each step: the button clicked, then whether the contact window and the two panels are open.
		string[] buttons = { "Button_Contact", "Button_Contact", "Button_Inventory", "Button_Contact", "Button_Back", "Button_Back" };
		// Traced through the steps: the first Contact opens the window and the second closes it.
		// Inventory opens both panels. Contact then opens the window and hides the panels. The
		// first Back closes the window and brings the panels back from history, and the second
		// Back closes them.
		bool[] window = { true, false, false, true, false, false };
		bool[] panels = { false, false, true, false, true, false };
		for (int i = 0; i < buttons.Length; i++) {
			Click (Find (buttons [i]));
			Assert.Equal (window [i], Find ("ContactWindow(Clone)") != null);
			Assert.Equal (panels [i], Find ("InventoryPanel(Clone)") != null);
			Assert.Equal (panels [i], Find ("EquipPanel(Clone)") != null);
		}
		// With the history empty, only the next Back is expected to ask for confirmation to exit.
		Assert.Null (Find ("ConfirmExit(Clone)"));
		Click (Find ("Button_Back"));
		Assert.NotNull (Find ("ConfirmExit(Clone)"));
	}

	[Fact]
	public void TheUpdatesWindowGrowsOpenHidesRateOffAndroidAndItsCloseButtonsWork () {
		// The stat panel is built by hand with its own close button, so the test can check that
		// the close button destroys its parent.
		Title (m => Under (Make ("StatPanel"), Button ("Button_CloseStats", 0.3f, 0.1f, typeof (ButtonEffect), typeof (CloseStatPanelButton))));
		Click (Find ("Button_Updates"));
		GameObject window = Find ("UpdatesWindow(Clone)");
		// Right after opening, the window is still growing. By 0.4 s its x scale is expected to
		// reach exactly 1.
		Assert.True (window.transform.localScale.x < 1f);
		Host.Wait (0.4f);
		Assert.Equal (1f, window.transform.localScale.x);
		Assert.False (window.transform.Find ("Button_Rate").gameObject.activeSelf);
		Click (Find ("Button_CloseUpdates"));
		Assert.Null (Find ("UpdatesWindow(Clone)"));
		// Closing is expected to clear the manager's WindowString, not only destroy the window.
		Assert.Equal ("", Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Click (Find ("Button_CloseStats"));
		Assert.Null (Find ("StatPanel"));
	}

	// ---- M2 confirm exit ----

	[Fact]
	public void TheExitQuestionIsAskedInTheChosenLanguageAndYesQuitsTheGame () {
		// The language is stored and applied before the title loads, so the dialog is built
		// already translated.
		PlayerPrefs.SetString ("CurrentLanguage", "French");
		Languages.instance.UpdateLanguage ();
		Title ();
		Click (Find ("ExitButton"));
		// The extra step lets the dialog fill its texts before they are read.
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
		Title ();
		Click (Find ("ExitButton"));
		Click (Find ("OverlapDeclineButton"));
		Assert.Null (Find ("ConfirmExit(Clone)"));
		Host.Wait (0.5f);
		// Declining is expected to slide the menus back to x 0, as closing the config window does.
		Assert.Equal (0, Find ("MainMenus").transform.position.x, 0.001);

		// Build index 3 with a joined room stands in the match case. Confirming is expected to
		// leave the room, disconnect and load the title after two steps, without quitting.
		Host.RegisterScene ("Island", 3, delegate { UnityEngine.Object.Instantiate (Scenes.ConfirmExitWindow ()); });
		JoinRoom ();
		Host.LoadScene ("Island");
		Host.Step ();
		ConfirmExitPrefab window = Find ("ConfirmExit(Clone)").GetComponent<ConfirmExitPrefab> ();
		Assert.Equal ("Back", window.windowMainText.text);
		Assert.Equal ("Are you sure you would like to exit to main menu?", window.windowText.text);
		Click (Find ("OverlapConfirmButton"));
		Host.Step (2);
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.False (PhotonNetwork.inRoom);
		Assert.False (PhotonNetwork.connected);
		Assert.False (Host.QuitRequested);

		// Offline in an earlier scene after the title, yes goes back to the title as the dialog says.
		Host.RegisterScene ("Island", 1, delegate { UnityEngine.Object.Instantiate (Scenes.ConfirmExitWindow ()); });
		Host.LoadScene ("Island");
		Host.Step ();
		Assert.Equal ("Back", Find ("ConfirmExit(Clone)").GetComponent<ConfirmExitPrefab> ().windowMainText.text);
		Click (Find ("OverlapConfirmButton"));
		Host.Step ();
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.False (Host.QuitRequested);
	}

	// ---- M3 choose a language ----

	[Fact]
	public void ChoosingAFlagStoresTheLanguageAndTranslatesTheTitle () {
		Title ();
		Assert.Equal ("Start Game", Find ("StartText").GetComponent<GUIText> ().text);
		Click (Find ("MainLanguageFlag"));
		Host.Step ();
		// With English current, the panel is expected to show every other language in table order.
		Assert.Equal (AllLanguages.Skip (1), ShownFlags ());
		Click (Find ("Flag 0"));
		Assert.Equal ("French", PlayerPrefs.GetString ("CurrentLanguage"));
		// Choosing a flag is expected to close the panel, swap the main flag's texture and relabel
		// all four title texts.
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
		Title ();
		Assert.Equal ("Spiel starten", Find ("StartText").GetComponent<GUIText> ().text);
		Assert.Equal ("German", Find ("MainLanguageFlag").GetComponent<GUITexture> ().texture.name);
		Click (Find ("MainLanguageFlag"));
		Host.Step ();
		// The stored language is expected to be the one left out, which moves every later flag
		// down by one index.
		Assert.Equal (AllLanguages.Where (l => l != "German"), ShownFlags ());
		Click (Find ("Flag 2"));
		Assert.Equal ("Italian", PlayerPrefs.GetString ("CurrentLanguage"));
		Assert.Equal ("Inizia", Find ("StartText").GetComponent<GUIText> ().text);
	}

	// ---- M4 settings ----

	[Fact]
	public void ATabShowsItsSettingsAndACheckboxTicksStoresAndAppliesTheChoice () {
		// A water object tagged "Water" is added so the water choice has something to switch. Fog
		// starts off because the teardown leaves it off.
		TitleSettings (m => Make ("Sea", typeof (UnityStandardAssets.Water.Water)).tag = "Water");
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
		// Choosing "Low" for water is expected to put the water into its Simple mode. Both choices
		// land in ClientMemory at once.
		Assert.Equal (UnityStandardAssets.Water.Water.WaterMode.Simple, Find ("Sea").GetComponent<UnityStandardAssets.Water.Water> ().waterMode);
		Assert.Equal ("On", ClientMemory.GetString ("FogSetting"));
		Assert.Equal ("Low", ClientMemory.GetString ("WaterSetting"));
	}

	[Fact]
	public void EveryChoiceIsStoredAndTickedAgainWhenTheWindowReopens () {
		GameObject config = TitleSettings ();
		Click (Find ("GraphicsQuality High"));
		Click (Find ("GrassDensity Low"));
		Click (Find ("ParticleSetting Off"));
		// Two clicks on the config button close and reopen the window. The step lets the reopened
		// window tick its boxes from the stored choices.
		Click (config);
		Assert.Null (Find ("ConfigWindow(Clone)"));
		Click (config);
		Host.Step ();
		Assert.True (Ticked ("GraphicsQuality High"));
		Assert.False (Ticked ("GraphicsQuality Low"));
		Assert.True (Ticked ("GrassDensity Low"));
		Assert.False (Ticked ("GrassDensity None"));
		Assert.True (Ticked ("ParticleSetting Off"));
		// PlayerPrefs is only checked after ten seconds, once the memory's write-back has had time
		// to run. Note the graphics choice is stored under "GraphicsSetting", not the box name.
		Host.Wait (10f);
		Assert.Equal ("High", PlayerPrefs.GetString ("GraphicsSetting"));
		Assert.Equal ("Low", PlayerPrefs.GetString ("GrassDensity"));
		Assert.Equal ("Off", PlayerPrefs.GetString ("ParticleSetting"));
	}

	[Fact]
	public void TheGraphicsGrassAndParticleChoicesAreApplied () {
		Terrain terrain = null;
		BulletEffectsSoundsManager effects = null;
		TitleSettings (m => {
			terrain = Make ("Terrain", typeof (Terrain)).GetComponent<Terrain> ();
			effects = Make ("BulletEffects", typeof (BulletEffectsSoundsManager)).GetComponent<BulletEffectsSoundsManager> ();
			// Only slot 5 is filled. The test expects a "Sand" hit to spawn from that slot, so its
			// clone appearing shows particles are back on.
			effects.ImpactEffectPrefabs [5] = Scenes.Prefab ("GroundImpact", "Untagged");
		});
		Click (Find ("GraphicsQuality Low"));
		Click (Find ("GrassDensity None"));
		Click (Find ("ParticleSetting Off"));
		// Low quality is expected to be level 0, and "None" for grass a detail density of 0.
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
		TitleSettings ();
		Host.RegisterScene ("Island", 3, delegate {
			Make ("Main Camera", typeof (Camera), typeof (OrbitCamera)).tag = "MainCamera";
		});
		// 1.1 s lets the settings window finish opening, so the knob sits at its resting place
		// before it is dragged.
		Host.Wait (1.1f);
		GameObject knob = Find ("Knob_CameraSensitivity");
		Drag (knob, 1000f);
		// Knob x maps to the stored value as (x − 0.34) / 0.37. Here (0.70 − 0.34) / 0.37 = 0.973,
		// the value expected in PlayerPrefs.
		Assert.Equal (0.70, knob.transform.position.x, 0.001);
		Assert.Equal (0.973, PlayerPrefs.GetFloat ("AimSensitivity"), 0.001);
		Host.LoadScene ("Island");
		Host.Step ();
		// The next game's OrbitCamera is expected to scale the stored value to 1 + value × 9. For
		// 0.973 that gives about 9.76.
		Assert.Equal (1f + 0.973f * 9f, Camera.main.GetComponent<OrbitCamera> ().MOUSE_SENSITIVITY, 0.01);
	}

	/// <summary>SliderKnob keeps its value in ClientMemory only; the memory's write-back to PlayerPrefs is what joins it
	/// to the settings knob, which reads PlayerPrefs.</summary>
	[Fact]
	public void TheOtherSensitivityKnobReachesTheSettingsKnobThroughTheMemoryWriteBack () {
		GameObject config = TitleSettings ();
		Click (Find ("Tab 3"));
		Drag (Find ("AimKnob"), 640f);
		// Dragging to screen x 640 is expected to give 0.5 in ClientMemory only. PlayerPrefs
		// catches up after the ten-second wait.
		Assert.Equal (0.5, ClientMemory.GetFloat ("AimSensitivity"), 0.01);
		Assert.Equal (0.5, Find ("AimKnob").transform.position.x, 0.01);
		Host.Wait (10f);
		Assert.Equal (0.5, PlayerPrefs.GetFloat ("AimSensitivity"), 0.01);
		Click (config);
		Click (config);
		Host.Wait (1.1f);
		// The reopened settings knob reads PlayerPrefs, so with the same mapping 0.5 places it at
		// 0.34 + 0.5 × 0.37 = 0.525.
		Assert.Equal (0.34 + 0.5 * 0.37, Find ("Knob_CameraSensitivity").transform.position.x, 0.01);
	}

	[Fact]
	public void TheMusicAndSoundTogglesSwitchTheThemeAndTheListener () {
		TitleSettings ();
		Click (Find ("Tab 2"));
		AudioSource theme = Find ("ThemeMusic").GetComponent<AudioSource> ();
		GUITexture speaker = Find ("Button_Music").GetComponent<GUITexture> ();
		// The theme plays at 0.3 when music is on. Muting sets volume 0, a "muted" speaker and
		// MusicVolume −1, and unmuting stores 0.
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
		// The sound toggle stores 1 or −1 in ClientMemory and switches the main camera's
		// AudioListener to match.
		Assert.Equal (1, ClientMemory.GetInt ("SoundEffects"));
		Click (Find ("SoundEffects"));
		Assert.False (tick.activeSelf);
		Assert.False (listener.enabled);
		Assert.Equal (-1, ClientMemory.GetInt ("SoundEffects"));
	}

	// ---- M5 links and messages ----

	[Fact]
	public void TheContactWindowLabelsItsLinksAndEachOpensItsAddress () {
		Title ();
		Click (Find ("ContactButton"));
		Host.Step ();
		Assert.Equal ("Rate!", Label ("Button_Rate"));
		Assert.Equal ("Twitter", Label ("Button_Website"));
		Assert.Equal ("Contact", Label ("Button_Email"));
		// The links are clicked in a fixed order, and Host records the opened addresses in the
		// same order. The five assertions below rely on that order.
		foreach (string link in new[] { "Button_Rate", "Button_Website", "Button_Email", "Button_Changes", "Button_Forum" }) Click (Find (link));
		Assert.Equal (5, Host.OpenedUrls.Count);
		Assert.StartsWith ("market://details?id=", Host.OpenedUrls [0]);
		Assert.Equal ("http://game-site.example", Host.OpenedUrls [1]);
		Assert.Equal ("mailto:contact@game-site.example?subject=Ingame%20Contact&body=", Host.OpenedUrls [2]);
		Assert.Equal ("http://www.game-site.example/recent-changes/", Host.OpenedUrls [3]);
		Assert.Equal ("http://forum.game-site.example/", Host.OpenedUrls [4]);
	}

	[Fact]
	public void AfterAMatchTheShareButtonsOpenTheirPagesAndNameThePlace () {
		Host.Build (delegate { Scenes.ShareButtons (null); });
		JoinRoom ();
		// A room property of one player left is expected to make the third share text name a first
		// place.
		PhotonNetwork.room.SetCustomProperties (new ExitGames.Client.Photon.Hashtable { { "PlayersLeftCount", 1 } });
		foreach (string b in new[] { "Share_Facebook", "Share_Google", "Share_Twitter" }) Click (Find (b));
		Assert.Equal (3, Host.OpenedUrls.Count);
		Assert.StartsWith ("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=", Host.OpenedUrls [0]);
		Assert.StartsWith ("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=", Host.OpenedUrls [1]);
		Assert.StartsWith ("https://twitter.com/intent/tweet?text=I%20just%20came%201st%20on%20", Host.OpenedUrls [2]);
	}

	[Fact]
	public void ADeveloperMessageShowsOnlyWhenTheRemoteSettingsCarryOne () {
		Title ();
		DevMessage dev = Find ("DevMessage").GetComponent<DevMessage> ();
		// An update with no message keys is expected to leave the panel hidden.
		RemoteSettings.Arrive (new Dictionary<string, object> ());
		Assert.False (dev.PanelHolder.activeSelf);
		Scenes.RemoteSettingsArrive ();
		Assert.True (dev.PanelHolder.activeSelf);
		// The shown text is expected to be one of the four DevMsg values. Which one is not pinned
		// down.
		Assert.Contains (dev.panelText.text, Enumerable.Range (0, 4).Select (i => RemoteSettings.GetString ("DevMsg" + i)));

		// The title loaded again: the next update reaches the new message, not the one destroyed with the old scene.
		Title ();
		RemoteSettings.Arrive (Enumerable.Range (0, 4).ToDictionary (i => "DevMsg" + i, i => (object)"Server restart"));
		Assert.Equal ("Server restart", Find ("DevMessage").GetComponent<DevMessage> ().panelText.text);
		// The old component keeps its earlier text, so only the newly loaded DevMessage is
		// expected to react to the update.
		Assert.NotEqual ("Server restart", dev.panelText.text);
	}

	[Fact]
	public void StatusAndWarningTextsShowForThreeSecondsThenFadeAndGo () {
		Host.Build (delegate {
			Scenes.StatusBarPrefab ();
			Under (Make ("WarningText", typeof (WarningTextPrefab)), Text ("WarningLabel").gameObject);
		});
		// One step lets both overlays start before the warning is raised.
		Host.Step ();
		UIFunctions.DoStatusBarWarning ("Inventory full");
		// At 2.8 s both texts are still fully opaque; at 3.8 s they are mid-fade; by 5.8 s both
		// objects are expected to be gone.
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
		Host.RegisterScene ("LoadingScreen", 2, Scenes.BuildLoading);
		Host.Build (delegate {
			fade = Make ("ScreenFade", typeof (GUITexture), typeof (ScreenFader));
			Host.RegisterPrefab ("Prefabs/UI/ScreenFade", fade);
		});
		ClientMemory.Set ("PlayerName", "Ann");
		// A copy of the registered prefab is made after the build; ClientMemory is set first so
		// the expected write-back has something to carry.
		GUITexture clone = ((GameObject)UnityEngine.Object.Instantiate (fade)).GetComponent<GUITexture> ();
		Host.Wait (3f);
		// At 3 s the fade is expected to be part-dark over the whole screen, with nothing written
		// back yet. By 4 s the loading screen has loaded and the name has reached PlayerPrefs.
		Assert.InRange (clone.color.a, 0.3f, 0.5f);
		Assert.Equal (new Rect (0, 0, Screen.width, Screen.height), clone.pixelInset);
		Assert.False (PlayerPrefs.HasKey ("PlayerName"));
		Host.Wait (1f);
		Assert.Equal ("LoadingScreen", Application.loadedLevelName);
		Assert.Equal ("Ann", PlayerPrefs.GetString ("PlayerName"));
	}

	[Fact]
	public void TheWearButtonHidesForAClubAndAFloatingLabelFacesTheCamera () {
		GameObject label = null;
		Host.Build (delegate {
			Make ("Main Camera", typeof (Camera)).tag = "MainCamera";
			Camera.main.transform.position = new Vector3 (0f, 5f, -10f);
			GameScreenButtonDisplay wear = Button ("ClothesWearButton", 0.8f, 0.2f, typeof (GameScreenButtonDisplay)).GetComponent<GameScreenButtonDisplay> ();
			wear.ButtonTexture = new Texture2D (1, 1);
			wear.transparentTexture = new Texture2D (1, 1) { name = "transparent" };
			Under (wear.gameObject, Text ("ThisButtonText").gameObject).GetComponent<GUIText> ().text = "Wear";
			label = Make ("CrateLabel", typeof (InteractiveTextRotate));
			label.transform.position = new Vector3 (3f, 1f, 0f);
		});
		Host.Step ();
		// Calling this is expected to blank the wear button, leaving its texture transparent and
		// its caption empty.
		UIFunctions.DoClothingWearButton ();
		Assert.Equal ("transparent", Find ("ClothesWearButton").GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("", Label ("ClothesWearButton"));
		Assert.Equal (0f, label.transform.forward.y, 3);
		// The camera at (0, 5, −10) and the label at (3, 1, 0) give a flattened offset of (−3, 0,
		// −10). A flat forward with dot −1 points straight away from the camera, along (3, 0, 10).
		Vector3 toCamera = Camera.main.transform.position - label.transform.position;
		toCamera.y = 0f;
		Assert.Equal (-1f, Vector3.Dot (label.transform.forward, toCamera.normalized), 3);
	}
}
