using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the title scene. It creates the Titlescreen objects the title scripts look
/// up, loads the scene, steps frames and reads commands from standard input: click NAME, wait SECONDS, show, quit.
/// </summary>
public static class Program {

	static GameObject Make (string name, Transform parent, params Type[] components) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent, false);
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	/// <summary>A GUITexture button at a viewport point, sized in pixels, with a label and the scripts given.</summary>
	static GameObject Button (string name, Transform parent, float x, float y, string label, params Type[] components) {
		GameObject go = Make (name, parent, typeof (GUITexture), typeof (ButtonEffect));
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-60, -20, 120, 40);
		foreach (Type t in components) go.AddComponent (t);
		if (label != null) Label (name.Replace ("Button", "") + "Text", go.transform, x, y, label);
		return go;
	}

	static GUIText Label (string name, Transform parent, float x, float y, string text) {
		GUIText t = Make (name, parent, typeof (GUIText)).GetComponent<GUIText> ();
		t.transform.position = new Vector3 (x, y, 1);
		t.text = text;
		return t;
	}

	static GameObject Prefab (string name, string tag, params Type[] components) {
		GameObject go = Make (name, null, components);
		go.tag = tag;
		Host.RegisterPrefab ("Example/" + name, go);
		return go;
	}

	static void BuildTitle () {
		Make ("MEMORY", null, typeof (MultiplayerMemory));
		GameObject mp = Make ("MULTIPLAYER", null, typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking));
		mp.GetComponent<PhotonView> ().viewID = 1;
		Make ("ClientMemory", null, typeof (ClientMemory));
		Make ("TopBarPanel", null, typeof (TopPanelEffect));

		MainMenuManager manager = Make ("_Manager", null, typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
		manager.LanguagePanelPrefab = LanguageWindow ();
		manager.ConfigWindowPrefab = SettingsWindow ();
		manager.ConfirmGameExitPrefab = ConfirmExitWindow ();
		// The in-game HUD parts the manager hides and shows while a MULTIPLAYER object exists.
		manager.MinimapObject = Make ("Minimap", null);
		manager.coordsObject = Make ("Coords", null);
		manager.chatObject = Make ("Chat", null);
		manager.playerLeftText = Make ("PlayersLeftText", null);
		manager.timeLeftText = Make ("TimeLeftText", null);

		CoinsManager coins = Make ("Coins", null, typeof (CoinsManager)).GetComponent<CoinsManager> ();
		coins.coinsLeftText = Label ("CoinsText", coins.transform, 0.9f, 0.95f, "0");

		Transform menus = Make ("MainMenus", null, typeof (MainMenuSlider)).transform;
		Button ("StartButton", menus, 0.5f, 0.6f, "Start Game", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "StartSinglePlayer";
		Button ("Button_Config_Window", null, 0.95f, 0.9f, null, typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Config";
		Make ("ConfigBackIcon", null, typeof (GUITexture));
		Button ("SettingsButton", menus, 0.5f, 0.5f, "Settings", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Config";
		Button ("ExitButton", menus, 0.5f, 0.4f, "Exit Game", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "ConfirmWindowExit";
		Button ("BuyButton", menus, 0.5f, 0.3f, "Buy", typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Shop";
		Button ("MainLanguageFlag", null, 0.1f, 0.9f, null, typeof (LanguageSelector), typeof (LanguagePanelAction));
	}

	/// <summary>The language panel: the twelve other languages' flags, "Flag N" for the Nth of them.</summary>
	static GameObject LanguageWindow () {
		GameObject panel = Prefab ("LanguagePanel", "LanguagePanel", typeof (LanguagePanel));
		panel.GetComponent<LanguagePanel> ().flags = Enumerable.Range (0, 12)
			.Select (i => Button ("Flag " + i, panel.transform, 0.2f + (i % 6) * 0.12f, i < 6 ? 0.6f : 0.45f, null, typeof (ChooseLanguage))).ToArray ();
		return panel;
	}

	/// <summary>The settings window: tabs switching their contents.</summary>
	static GameObject SettingsWindow () {
		GameObject window = Prefab ("SettingsWindow", "ConfigPanel", typeof (SettingsPanelPrefab));
		SettingsPanelPrefab settings = window.GetComponent<SettingsPanelPrefab> ();
		settings.TabObjects = new GameObject [2];
		settings.TabContents = new GameObject [2];
		string[] names = { "Graphics", "Sound" };
		for (int i = 0; i < 2; i++) {
			settings.TabObjects [i] = Button ("Tab " + i, window.transform, 0.3f + i * 0.2f, 0.8f, null, typeof (SettingsTabActionButton));
			Label (names [i] + "TabText", settings.TabObjects [i].transform, 0.3f + i * 0.2f, 0.8f, names [i]);
			settings.TabContents [i] = Make (names [i] + "Tab", window.transform);
		}
		Setting (settings.TabContents [0].transform, typeof (FogSetting), "Fog", 0.6f, "Off", "On");
		Setting (settings.TabContents [0].transform, typeof (GraphicsQuality), "Graphics", 0.5f, "Low", "Medium", "High");
		Label ("SoundTabContent", settings.TabContents [1].transform, 0.5f, 0.6f, "Sound settings");
		settings.TabContents [1].SetActive (false);
		return window;
	}

	/// <summary>A settings row: the setting component with a tick box per choice, "NAME CHOICE", each with its Tick.</summary>
	static void Setting (Transform tab, Type component, string name, float y, params string[] choices) {
		GameObject row = Make (name + "Setting", tab, component);
		Label (name + "Label", row.transform, 0.2f, y, name);
		GameObject[] boxes = new GameObject [choices.Length];
		for (int i = 0; i < choices.Length; i++) {
			boxes [i] = Button (name + " " + choices [i], row.transform, 0.4f + i * 0.15f, y, null, typeof (SettingCheckbox));
			UnityEngine.Object.Destroy (boxes [i].GetComponent<ButtonEffect> ());
			boxes [i].GetComponent<SettingCheckbox> ().thisSetting = choices [i];
			Label (name + " " + choices [i] + " Text", boxes [i].transform, 0.4f + i * 0.15f, y, choices [i]);
			Make ("Tick", boxes [i].transform, typeof (GUITexture));
		}
		row.GetComponent (component).GetType ().GetField ("Checkboxes").SetValue (row.GetComponent (component), boxes);
	}

	static GameObject ConfirmExitWindow () {
		GameObject window = Prefab ("ConfirmExit", "Untagged", typeof (ConfirmExitPrefab));
		ConfirmExitPrefab confirm = window.GetComponent<ConfirmExitPrefab> ();
		confirm.windowMainText = Label ("ConfirmTitleText", window.transform, 0.5f, 0.7f, "");
		confirm.windowText = Label ("ConfirmText", window.transform, 0.5f, 0.6f, "");
		Button ("OverlapConfirmButton", window.transform, 0.4f, 0.4f, "", typeof (ConfirmExitEffect));
		Button ("OverlapDeclineButton", window.transform, 0.6f, 0.4f, "", typeof (CancelBackAction));
		return window;
	}

	/// <summary>The active GUITexts, and which tick boxes are ticked.</summary>
	static void Show () {
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText> ())
			if (t.enabled && t.text != "") Console.WriteLine (t.name + ": " + t.text);
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture> ())
			if (t.name == "Tick" && t.enabled) Console.WriteLine ("ticked: " + t.transform.parent.name);
	}

	public static int Main () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.RegisterScene ("Titlescreen", 0, BuildTitle);
		Host.LoadScene ("Titlescreen");
		Host.Step (2);
		Console.WriteLine ("Titlescreen loaded. Commands: click NAME, wait SECONDS, show, quit");
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] parts = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts [1] : "";
			switch (parts [0]) {
			case "click":
				GameObject go = GameObject.Find (arg);
				if (go == null || go.GetComponent<GUITexture> () == null) { Console.WriteLine ("no button " + arg); break; }
				Host.Click (go.GetComponent<GUITexture> ());
				Host.Wait (0.3f);
				Console.WriteLine ("clicked " + arg);
				break;
			case "wait":
				Host.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show ();
				break;
			case "quit":
				return 0;
			case "":
				break;
			default:
				Console.WriteLine ("unknown command " + parts [0]);
				break;
			}
		}
		if (Host.QuitRequested) Console.WriteLine ("The game quit.");
		return 0;
	}
}
