using System;
using System.Linq;
using UnityEngine;

/// <summary>The title scene (Titlescreen, build index 0) and the windows its buttons open.</summary>
public static partial class Scenes {

	public static void BuildTitle () {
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
	public static GameObject LanguageWindow () {
		GameObject panel = Prefab ("LanguagePanel", "LanguagePanel", typeof (LanguagePanel));
		panel.GetComponent<LanguagePanel> ().flags = Enumerable.Range (0, 12)
			.Select (i => Button ("Flag " + i, panel.transform, 0.2f + (i % 6) * 0.12f, i < 6 ? 0.6f : 0.45f, null, typeof (ChooseLanguage))).ToArray ();
		return panel;
	}

	/// <summary>The settings window: tabs switching their contents.</summary>
	public static GameObject SettingsWindow () {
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
	public static void Setting (Transform tab, Type component, string name, float y, params string[] choices) {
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

	public static GameObject ConfirmExitWindow () {
		GameObject window = Prefab ("ConfirmExit", "Untagged", typeof (ConfirmExitPrefab));
		ConfirmExitPrefab confirm = window.GetComponent<ConfirmExitPrefab> ();
		confirm.windowMainText = Label ("ConfirmTitleText", window.transform, 0.5f, 0.7f, "");
		confirm.windowText = Label ("ConfirmText", window.transform, 0.5f, 0.6f, "");
		Button ("OverlapConfirmButton", window.transform, 0.4f, 0.4f, "", typeof (ConfirmExitEffect));
		Button ("OverlapDeclineButton", window.transform, 0.6f, 0.4f, "", typeof (CancelBackAction));
		return window;
	}
}
