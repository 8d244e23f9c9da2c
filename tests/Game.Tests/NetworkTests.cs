using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UiText = UnityEngine.UI.Text;

/// <summary>N1–N4: going online, the single-player slots, chat and a last-man-standing match.</summary>
public class NetworkTests : GameTest {

	// --- scene building ---

	static GameObject Under (GameObject child, GameObject parent) {
		child.transform.parent = parent.transform;
		return child;
	}

	static GUIText TextUnder (GameObject parent, string name) {
		return Under (Make (name, typeof (GUIText)), parent).GetComponent<GUIText> ();
	}

	static GameObject ButtonUnder (GameObject parent, string name, float x, float y, Type script) {
		return Under (Button (name, x, y, typeof (ButtonEffect), script), parent);
	}

	/// <summary>Takes the object out of the scene as a prefab asset (no Awake, not found by Find).</summary>
	static GameObject Prefab (GameObject root) {
		Host.RegisterPrefab ("Test/" + root.name, root);
		return root;
	}

	/// <summary>The StartSinglePlayer window: three slots, each a cell button with its texts, a play button in its
	/// normal state and Yes/No in its confirm state; Create and Delete below.</summary>
	static GameObject SlotsWindow () {
		GameObject root = new GameObject ("StartSinglePlayerWindow");
		root.tag = "SinglePlayerPanel";
		StartSinglePlayerWindowPrefab w = root.AddComponent<StartSinglePlayerWindowPrefab> ();
		w.BlackTransTexture = new Texture2D (1, 1);
		w.GreyTransTexture = new Texture2D (1, 1);
		w.MaleTexture = new Texture2D (1, 1);
		w.FemaleTexture = new Texture2D (1, 1);
		w.TransparentTexture = new Texture2D (1, 1);
		w.PlayButtons = new GameObject[3];
		w.CellNormalStatesObjects = new GameObject[3];
		w.CellSureStatesObjects = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			float y = 0.8f - 0.2f * i;
			GameObject cell = ButtonUnder (root, "CellBg " + i, 0.3f, y, typeof (SinglePlayerSelectCell));
			TextUnder (cell, "GameName " + i);
			TextUnder (cell, "GameDate " + i);
			TextUnder (cell, "EmptyText " + i);
			Under (Make ("CellGender " + i, typeof (GUITexture)), cell);
			w.CellNormalStatesObjects [i] = Under (new GameObject ("Normal " + i), root);
			w.PlayButtons [i] = ButtonUnder (w.CellNormalStatesObjects [i], "Play " + i, 0.6f, y, typeof (StartSinglePlayButton));
			w.CellSureStatesObjects [i] = Under (new GameObject ("Sure " + i), root);
			ButtonUnder (w.CellSureStatesObjects [i], "Yes " + i, 0.6f, y, typeof (SureDeleteButton)).GetComponent<SureDeleteButton> ().YesOrNo = true;
			ButtonUnder (w.CellSureStatesObjects [i], "No " + i, 0.7f, y, typeof (SureDeleteButton));
		}
		w.CreateButton = ButtonUnder (root, "CreateButton", 0.3f, 0.1f, typeof (CreateNewSinglePlayerButton));
		w.DeleteButton = ButtonUnder (root, "DeleteButton", 0.5f, 0.1f, typeof (DeleteSinglePlayer));
		return Prefab (root);
	}

	static GameObject GenderPanel () {
		GameObject root = new GameObject ("GenderSelectPanel");
		root.tag = "GenderSelectPanel";
		GenderSelectPanelPrefab g = root.AddComponent<GenderSelectPanelPrefab> ();
		g.ServerStatusTextObject = TextUnder (root, "ServerStatusText").gameObject;
		g.SelectableGameObject = Under (new GameObject ("Selectable"), root);
		g.NameText = Under (Make ("NameText", typeof (UiText)), g.SelectableGameObject).GetComponent<UiText> ();
		g.NameTextField = Under (Make ("NameField", typeof (InputField)), g.SelectableGameObject).GetComponent<InputField> ();
		ButtonUnder (g.SelectableGameObject, "PlayOnlineButton", 0.5f, 0.5f, typeof (StartSinglePlayerGenderBtn));
		return Prefab (root);
	}

	static GameObject StatsWindow () {
		GameObject root = new GameObject ("StatsWindow");
		LmsStatsController c = root.AddComponent<LmsStatsController> ();
		for (int i = 0; i < 3; i++) {
			GameObject cell = Under (new GameObject ("PlayerCell " + i), root);
			TextUnder (cell, "PlayerNameText");
			TextUnder (cell, "PlayerKillsText");
			TextUnder (cell, "PlayerDamageText");
			cell.SetActive (false);
			c.PlayerCells.Add (cell);
		}
		return Prefab (root);
	}

	/// <summary>The title scene (build index 0): MEMORY, the menu manager and the main menu's buttons.</summary>
	static void Title () {
		Make ("MEMORY", typeof (MultiplayerMemory));
		Make ("TopBarPanel", typeof (TopPanelEffect));
		MainMenuManager m = Make ("_Manager", typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
		m.StartSinglePlayerPrefab = SlotsWindow ();
		m.GenderSelectPanel = GenderPanel ();
		m.StatsWindowPrefab = StatsWindow ();
		GameObject menus = Make ("MainMenus", typeof (MainMenuSlider));
		ButtonUnder (menus, "PlayButton", 0.1f, 0.9f, typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "StartSinglePlayer";
		ButtonUnder (menus, "StatsButton", 0.9f, 0.9f, typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Stats";
		ButtonUnder (menus, "FreeGameButton", 0.9f, 0.1f, typeof (SinglePlayerBtn));
	}

	static void RegisterScenes () {
		Host.RegisterScene ("Titlescreen", 0, Title);
		Host.RegisterScene ("LoadingScreen", 2, delegate { TextUnder (new GameObject ("LoadingHud"), "LoadingText"); });
		Host.RegisterScene ("LOBBY", 3, Match);
	}

	static GameObject DeathWindow () {
		GameObject root = new GameObject ("DeathWindow");
		root.tag = "DeathWindow";
		DeathWindowPrefab d = root.AddComponent<DeathWindowPrefab> ();
		foreach (string n in new[] { "PositionKilledText", "KilledPlayersText", "SurvivedTimeText", "KilledByText", "EarnedCoinsText" }) TextUnder (root, n);
		d.SpectateButton = ButtonUnder (root, "SpectateButton", 0.4f, 0.2f, typeof (StartSpectatingButton));
		d.LeaveButton = ButtonUnder (root, "LeaveButton", 0.6f, 0.2f, typeof (LeaveLobbyButton));
		return Prefab (root);
	}

	static GameObject WinWindow () {
		GameObject root = new GameObject ("WinWindow");
		root.AddComponent<WinWindowPrefab> ();
		foreach (string n in new[] { "PositionKilledText", "KilledPlayersText", "SurvivedTimeText", "EarnedCoinsText" }) TextUnder (root, n);
		ButtonUnder (root, "LeaveButton", 0.6f, 0.2f, typeof (LeaveLobbyButton));
		return Prefab (root);
	}

	/// <summary>A match scene reached in a room: the local player, each remote player's avatar (as it arrives from that
	/// player), the in-play HUD, the spectator HUD (inactive), MULTIPLAYER and LMS_STATS.</summary>
	static void Match () {
		Make ("MEMORY", typeof (MultiplayerMemory));
		Make ("GC", typeof (GameController));
		Make ("ADS", typeof (FullscreenAd));
		Make ("TopBarPanel", typeof (TopPanelEffect));
		Make ("_PlayerManager", typeof (Player));
		Make ("LMS_STATS", typeof (LmsStats));
		Make ("Main Camera", typeof (Camera), typeof (OrbitCamera)).tag = "MainCamera";
		GameObject player = Make ("Player", typeof (PhotonView), typeof (PlayerCombat), typeof (PlayerDeath));
		player.tag = "Player";
		player.GetComponent<PhotonView> ().viewID = PhotonNetwork.player.ID * 1000 + 1;
		float x = 100f;
		Scenes.AvatarPrefab ();
		foreach (PhotonPlayer p in PhotonNetwork.otherPlayers) {
			Scenes.RemoteAvatar (p, new Vector3 (x, 0f, 0f));
			x = -x;
		}
		GameObject inplay = new GameObject ("INPLAY");
		GameObject spectator = new GameObject ("SPECTATOR");
		spectator.AddComponent<SpectatorController> ();
		TextUnder (spectator, "SpectatingWhoText");
		ButtonUnder (spectator, "NextPlayer", 0.8f, 0.5f, typeof (SpectateChange));
		ButtonUnder (spectator, "PreviousPlayer", 0.2f, 0.5f, typeof (SpectateChange)).GetComponent<SpectateChange> ().IsPrevious = true;
		spectator.SetActive (false);
		GameObject mp = Make ("MULTIPLAYER", typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking));
		mp.GetComponent<PhotonView> ().viewID = 1;
		mp.GetComponent<GameNetworking> ().INPLAY_OBJECT = inplay;
		mp.GetComponent<GameNetworking> ().SPECTATOR_OBJECT = spectator;
		MainMenuManager m = Make ("_Manager", typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
		m.DeathScreenPrefab = DeathWindow ();
		m.WinScreenPrefab = WinWindow ();
		m.AndroidController = new GameObject ("AndroidController");
		m.PcController = new GameObject ("PcController");
		m.MinimapObject = Under (new GameObject ("Minimap"), inplay);
		m.coordsObject = Under (new GameObject ("Coords"), inplay);
		m.chatObject = Under (new GameObject ("Chat"), inplay);
		m.playerLeftText = TextUnder (inplay, "PlayersLeftText").gameObject;
		m.timeLeftText = TextUnder (inplay, "TimeLeftText").gameObject;
	}

	/// <summary>Connected, in a new room, with the player properties GenderSelectPanelPrefab gives.</summary>
	static void GoOnline (string name, int kills, int damage) {
		PhotonNetwork.ConnectUsingSettings ("1.5");
		Host.Step (2);
		PhotonNetwork.CreateRoom ("Room", new RoomOptions { MaxPlayers = 22 }, null);
		Host.Step (2);
		PhotonNetwork.player.NickName = name;
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "IsAlive", true }, { "PlayerKills", kills }, { "DamageDealt", damage }, { "KilledBy", "Nature" }, { "PositionKilled", -1 } });
	}

	static PhotonPlayer Remote (string name) {
		PhotonPlayer p = PhotonHost.AddRemotePlayer (name);
		p.SetCustomProperties (new Hashtable { { "IsAlive", true }, { "PlayerKills", 0 }, { "DamageDealt", 0 }, { "PositionKilled", -1 } });
		return p;
	}

	static string Shown (string name) { return GameObject.Find (name).GetComponent<GUIText> ().text; }
	static object RoomProp (string key) { return PhotonNetwork.room.CustomProperties [key]; }

	// --- N1 go online ---

	[Fact]
	public void GoingOnlineJoinsANewRoomAndTheLoadingSceneGoesOnToTheLobby () {
		RegisterScenes ();
		Host.LoadScene ("Titlescreen");
		PlayerPrefs.SetString ("CurrentGameGender", "female");
		Host.Step ();
		Click (GameObject.Find ("PlayButton"));
		Click (GameObject.Find ("CreateButton"));
		Host.Step (3);
		GenderSelectPanelPrefab panel = GameObject.FindWithTag ("GenderSelectPanel").GetComponent<GenderSelectPanelPrefab> ();
		Assert.Equal ("Connected online.", Shown ("ServerStatusText"));
		string guest = ObscuredPrefs.GetString ("PlayerName");
		Assert.StartsWith ("Guest", guest);
		Assert.Equal (guest, panel.NameText.text);

		panel.NameTextField.text = "Ann";
		Click (GameObject.Find ("PlayOnlineButton"));
		Host.Step (5);

		Assert.Equal ("LOBBY", Application.loadedLevelName);
		Assert.True (PhotonNetwork.inRoom);
		Assert.Equal (22, PhotonNetwork.room.MaxPlayers);
		Assert.Equal (0, RoomProp ("password"));
		Assert.Equal ("Ann", PhotonNetwork.player.NickName);
		Assert.Equal ("Ann", (string)ObscuredPrefs.GetString ("PlayerName"));
		Hashtable props = PhotonNetwork.player.CustomProperties;
		Assert.Equal ("female", props ["PlayerGender"]);
		Assert.Equal (true, props ["IsAlive"]);
		Assert.Equal ("Nature", props ["KilledBy"]);
		Assert.Equal ("female", MultiplayerMemory.instance.playerCharacter);
		Assert.True (MultiplayerMemory.instance.PlayingOnline);
		Assert.Equal ("", MultiplayerMemory.instance.NextSceneToLoad);
	}

	[Fact]
	public void IdlingInTheGenderPanelDisconnectsAndTheDisconnectedPanelReturnsToTheTitle () {
		RegisterScenes ();
		Host.Build (delegate {
			GameObject panel = new GameObject ("DisconnectedPanel");
			ButtonUnder (panel, "OkButton", 0.5f, 0.5f, typeof (ConfirmDisconnectButton));
			Host.RegisterPrefab ("Prefabs/UI/DisconnectedPanel", panel);
		});
		Host.LoadScene ("Titlescreen");
		Host.Step ();
		Click (GameObject.Find ("PlayButton"));
		Click (GameObject.Find ("CreateButton"));
		Host.Wait (44f, 0.5f);
		Assert.True (PhotonNetwork.connected);
		Host.Wait (3f, 0.5f);
		Assert.False (PhotonNetwork.connected);
		Assert.Null (GameObject.FindWithTag ("GenderSelectPanel"));
		Assert.Equal ("", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Click (GameObject.Find ("OkButton"));
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("OkButton"));
		Assert.NotNull (GameObject.Find ("PlayButton"));
	}

	// --- N2 single-player slots ---

	static void SaveSlot (int slot, string id, string name, string gender) {
		PlayerPrefs.SetString ("SavedGame" + slot, id);
		PlayerPrefs.SetString ("GameName" + slot, name);
		PlayerPrefs.SetInt ("SavedGameDate" + slot, 86400);
		PlayerPrefs.SetString ("CurrentGender " + id, gender);
	}

	[Fact]
	public void SlotsAreShownSelectedDeletedAndPlayedThroughTheLoadingScene () {
		RegisterScenes ();
		SaveSlot (0, "g100", "Island", "male");
		SaveSlot (1, "g200", "Beach", "female");
		Host.LoadScene ("Titlescreen");
		Host.Step ();
		Click (GameObject.Find ("PlayButton"));
		StartSinglePlayerWindowPrefab w = GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ();
		Assert.Equal ("Island", Shown ("GameName 0"));
		Assert.Equal ("Friday, 02 January 1970 00:00:00", Shown ("GameDate 0"));
		Assert.Equal ("Empty", Shown ("EmptyText 2"));
		Assert.Same (w.MaleTexture, GameObject.Find ("CellGender 0").GetComponent<GUITexture> ().texture);
		Assert.Same (w.FemaleTexture, GameObject.Find ("CellGender 1").GetComponent<GUITexture> ().texture);
		Assert.False (w.PlayButtons [2].activeSelf);
		Assert.True (w.CreateButton.activeSelf);
		Assert.False (w.DeleteButton.activeSelf);

		Click (GameObject.Find ("CellBg 0"));
		Assert.Same (w.GreyTransTexture, GameObject.Find ("CellBg 0").GetComponent<GUITexture> ().texture);
		Assert.True (w.DeleteButton.activeSelf);
		Click (w.DeleteButton);
		Assert.True (w.CellSureStatesObjects [0].activeSelf);
		Assert.False (w.CellNormalStatesObjects [0].activeSelf);
		Click (GameObject.Find ("Yes 0"));
		Assert.Equal ("", PlayerPrefs.GetString ("SavedGame0"));
		Assert.Equal ("Empty", Shown ("EmptyText 0"));
		Assert.False (w.PlayButtons [0].activeSelf);
		Assert.False (w.DeleteButton.activeSelf);
		Assert.Equal ("Beach", Shown ("GameName 1"));

		Click (GameObject.Find ("FreeGameButton"));
		Assert.Equal (new[] { "market://details?id=com.example.ThriveIslandsFree" }, Host.OpenedUrls);

		Click (GameObject.Find ("Play 1"));
		Assert.Equal ("LoadingScreen", Application.loadedLevelName);
		Assert.Equal ("g200", PlayerPrefs.GetString ("CurrentGameID"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentGameNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayingMultiplayer g200", -1));
		Assert.False (MultiplayerMemory.instance.PlayingOnline);
	}

	[Fact]
	public void OnlyAUsedSlotIsSelectedAPressAgainDeselectsAndNoKeepsTheSave () {
		RegisterScenes ();
		SaveSlot (0, "g100", "Island", "male");
		SaveSlot (1, "g200", "Beach", "male");
		SaveSlot (2, "g300", "Cave", "male");
		Host.LoadScene ("Titlescreen");
		Host.Step ();
		Click (GameObject.Find ("PlayButton"));
		StartSinglePlayerWindowPrefab w = GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ();
		Assert.False (w.CreateButton.activeSelf);
		Click (GameObject.Find ("CellBg 1"));
		Click (GameObject.Find ("CellBg 1"));
		Assert.False (w.DeleteButton.activeSelf);
		Assert.Same (w.BlackTransTexture, GameObject.Find ("CellBg 1").GetComponent<GUITexture> ().texture);

		Click (GameObject.Find ("CellBg 2"));
		Click (w.DeleteButton);
		Click (GameObject.Find ("No 2"));
		Assert.Equal ("g300", PlayerPrefs.GetString ("SavedGame2"));
		Assert.True (w.CellNormalStatesObjects [2].activeSelf);
		Assert.False (w.CellSureStatesObjects [2].activeSelf);

		PlayerPrefs.SetString ("SavedGame0", "");
		Click (GameObject.Find ("CellBg 0"));
		Assert.Same (w.BlackTransTexture, GameObject.Find ("CellBg 2").GetComponent<GUITexture> ().texture);
		Assert.False (w.DeleteButton.activeSelf);
	}

	// --- N3 chat ---

	static ChatController ChatScene () {
		ChatController chat = null;
		Host.Build (delegate {
			Make ("Player").tag = "Player";
			GameObject.Find ("Player").transform.position = new Vector3 (1030.7f, 0f, 1100.2f);
			Make ("Coords", typeof (UiText), typeof (CoordsController));
			Make ("MULTIPLAYER", typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking)).GetComponent<PhotonView> ().viewID = 1;
			Make ("ChatPanel", typeof (ChatPanelPrefab));
			Make ("ChatText", typeof (UiText));
			Make ("InputChatText", typeof (UiText));
			chat = Make ("InputChat", typeof (InputField), typeof (Image), typeof (ChatController)).GetComponent<ChatController> ();
			chat.sendButton = new GameObject ("SendButton");
		});
		Host.Step (2);
		return chat;
	}

	static string ChatBox () { return GameObject.Find ("ChatText").GetComponent<UiText> ().text; }
	static InputField ChatField () { return GameObject.Find ("InputChat").GetComponent<InputField> (); }

	[Fact]
	public void AChatLineReachesEveryPlayerWithTheSendersNameAndCoordinates () {
		GoOnline ("Ann", 0, 0);
		PhotonPlayer bob = Remote ("Bob");
		ChatController chat = ChatScene ();
		chat.OnSelect (new BaseEventData ());
		Assert.True (chat.sendButton.activeSelf);
		ChatField ().text = "meet at the lake";
		chat.SendChatMessage ();
		Assert.Equal ("<color=white>Ann: 6,76: meet at the lake</color>", ChatBox ());
		PhotonHost.SentRpc sent = Assert.Single (PhotonHost.SentRpcs, r => r.Method == "ReceiveChatMessage");
		Assert.Equal (bob, sent.To);
		Assert.Equal ("Ann: 6,76: meet at the lake", sent.Args [0]);
		Assert.Equal ("", ChatField ().text);
		Assert.False (chat.sendButton.activeSelf);

		// Bob's line arrives through the same RPC on MULTIPLAYER's view.
		GameObject.Find ("MULTIPLAYER").GetComponent<PhotonView> ().RPC ("ReceiveChatMessage", PhotonNetwork.player, "Bob: 1,2: on my way");
		Assert.EndsWith ("\n<color=#f4ff89ff>Bob: 1,2: on my way</color>", ChatBox ());
	}

	[Fact]
	public void ChatRefusesFastEmptyAndLongLinesAndOldLinesExpire () {
		PhotonNetwork.playerName = "Ann";
		ChatController chat = ChatScene ();
		ChatField ().text = "hello";
		chat.SendChatMessage ();
		Assert.Equal ("<color=white>Ann: 6,76: hello</color>", ChatBox ());
		ChatField ().text = "again";
		chat.SendChatMessage ();
		Assert.EndsWith ("\n<color=white>You typed too fast, please wait..</color>", ChatBox ());
		Assert.Equal ("again", ChatField ().text);
		Host.Wait (5.2f);
		Assert.Equal ("<color=white>You typed too fast, please wait..</color>", ChatBox ());
		ChatField ().text = new string ('a', 81);
		chat.SendChatMessage ();
		ChatField ().text = " ";
		chat.SendChatMessage ();
		Assert.Equal ("<color=white>You typed too fast, please wait..</color>", ChatBox ());
		ChatField ().text = new string ('b', 80);
		chat.SendChatMessage ();
		Assert.EndsWith ("Ann: 6,76: " + new string ('b', 80) + "</color>", ChatBox ());
		Assert.Empty (PhotonHost.SentRpcs);
		for (int i = 0; i < 6; i++) ChatFunctions.AddChatMessage ("game", "line " + i);
		Assert.Equal (5, ChatBox ().Split ('\n').Length);
		Assert.StartsWith ("<color=white>line 1</color>", ChatBox ());
		Host.Wait (5.2f);
		Assert.StartsWith ("<color=white>line 2</color>", ChatBox ());
		Host.Wait (11f);
		Assert.StartsWith ("<color=white>line 2</color>", ChatBox ());
		Host.Wait (1.2f);
		Assert.StartsWith ("<color=white>line 3</color>", ChatBox ());
	}

	// --- N4 a match ---

	[Fact]
	public void DyingOpensTheDeathWindowWithCoinsAndTheDeadPlayerSpectatesTheOthers () {
		RegisterScenes ();
		GoOnline ("Ann", 1, 40);
		PhotonPlayer bob = Remote ("Bob");
		Remote ("Al");
		Host.LoadScene ("LOBBY");
		Host.Step (2);
		Assert.Equal (3, RoomProp ("PlayersStartCount"));
		Assert.Equal (3, RoomProp ("PlayersLeftCount"));
		Host.Wait (65.2f, 0.5f);

		GameObject player = GameObject.FindWithTag ("Player");
		player.GetComponent<PhotonView> ().RPC ("a", PhotonNetwork.player, 30);
		Assert.Equal (70, player.GetComponent<PlayerCombat> ().Health);
		Assert.Contains (PhotonHost.SentRpcs, r => r.Method == "b" && r.To == bob && (int)r.Args [0] == 70);
		player.GetComponent<PlayerCombat> ().DoDamage (80, "Wolf");

		Assert.Equal ("Death", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Assert.Equal ("You came 3rd out of 3.", Shown ("PositionKilledText"));
		Assert.Equal ("You were killed by Wolf!", Shown ("KilledByText"));
		Assert.Equal ("You killed 1 players, dealing 40 damage.", Shown ("KilledPlayersText"));
		Assert.Equal ("You survived 00:01:05.", Shown ("SurvivedTimeText"));
		Assert.Equal ("You got 300 coins!", Shown ("EarnedCoinsText"));
		Assert.Equal (300, (int)ObscuredPrefs.GetInt ("GameCoins"));
		Assert.Equal (2, RoomProp ("PlayersLeftCount"));
		Assert.Equal (3, PhotonNetwork.player.CustomProperties ["PositionKilled"]);
		Assert.Equal (false, PhotonNetwork.player.CustomProperties ["IsAlive"]);
		Assert.True (player.GetComponent<PlayerDeath> ().isDead);
		Assert.Null (GameObject.Find ("_PlayerManager"));
		Host.Step ();
		Assert.Null (GameObject.Find ("INPLAY"));

		Click (GameObject.Find ("SpectateButton"));
		Assert.Null (GameObject.FindWithTag ("DeathWindow"));
		Assert.Contains (PhotonHost.SentRpcs, r => r.Method == "ReceiveChatMessage" && (string)r.Args [0] == "Ann started spectating.");
		Transform cam = Camera.main.transform;
		Assert.Equal ("Bob", Shown ("SpectatingWhoText"));
		Assert.True (Vector3.Distance (cam.position, GameObject.Find ("Player2").transform.position) < 10f);
		Click (GameObject.Find ("NextPlayer"));
		Assert.Equal ("Al", Shown ("SpectatingWhoText"));
		Assert.True (Vector3.Distance (cam.position, GameObject.Find ("Player3").transform.position) < 10f);
		Click (GameObject.Find ("NextPlayer"));
		Assert.Equal ("Bob", Shown ("SpectatingWhoText"));
		Click (GameObject.Find ("PreviousPlayer"));
		Assert.Equal ("Al", Shown ("SpectatingWhoText"));
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void TheLastPlayerAliveWinsLeavesForTheTitleAndSeesTheResultsTable () {
		RegisterScenes ();
		GoOnline ("Ann", 2, 90);
		PhotonPlayer bob = Remote ("Bob");
		Host.LoadScene ("LOBBY");
		Host.Wait (30.2f, 0.5f);
		bob.SetCustomProperties (new Hashtable { { "IsAlive", false }, { "PositionKilled", 2 } });

		Assert.Equal ("Win", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Assert.Equal ("You came 1st out of 2!", Shown ("PositionKilledText"));
		Assert.Equal ("You killed 2 players, dealing 90 damage.", Shown ("KilledPlayersText"));
		Assert.Equal ("You survived 00:00:30.", Shown ("SurvivedTimeText"));
		Assert.Equal ("You got 850 coins!", Shown ("EarnedCoinsText"));
		Assert.Equal (850, (int)ObscuredPrefs.GetInt ("GameCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GameWasPlayed"));
		Host.Step ();
		Assert.Null (GameObject.Find ("INPLAY"));

		Click (GameObject.Find ("LeaveButton"));
		Host.Step (2);
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.False (PhotonNetwork.connected);

		Click (GameObject.Find ("StatsButton"));
		LmsStatsController table = GameObject.Find ("StatsWindow(Clone)").GetComponent<LmsStatsController> ();
		Transform first = table.PlayerCells [0].transform, second = table.PlayerCells [1].transform;
		Assert.Equal ("Ann", first.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Assert.Equal ("2", first.Find ("PlayerKillsText").GetComponent<GUIText> ().text);
		Assert.Equal ("90", first.Find ("PlayerDamageText").GetComponent<GUIText> ().text);
		Assert.Equal ("Bob", second.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Assert.False (table.PlayerCells [2].activeSelf);
		Assert.Null (GameObject.Find ("LMS_STATS"));
	}

	[Fact]
	public void APlayerWhoLeftBeforeTheEndStaysInTheResultsTable () {
		RegisterScenes ();
		GoOnline ("Ann", 1, 30);
		PhotonPlayer bob = Remote ("Bob");
		PhotonPlayer al = Remote ("Al");
		Host.LoadScene ("LOBBY");
		Host.Step (2);
		al.SetCustomProperties (new Hashtable { { "IsAlive", false }, { "PositionKilled", 3 }, { "PlayerKills", 1 }, { "DamageDealt", 20 } });
		Host.Step ();
		PhotonHost.RemoveRemotePlayer (al);
		Host.Step ();
		bob.SetCustomProperties (new Hashtable { { "IsAlive", false }, { "PositionKilled", 2 } });
		Click (GameObject.Find ("LeaveButton"));
		Host.Step (2);

		Click (GameObject.Find ("StatsButton"));
		Transform third = GameObject.Find ("StatsWindow(Clone)").GetComponent<LmsStatsController> ().PlayerCells [2].transform;
		Assert.True (third.gameObject.activeSelf);
		Assert.Equal ("Al", third.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Assert.Equal ("1", third.Find ("PlayerKillsText").GetComponent<GUIText> ().text);
		Assert.Equal ("20", third.Find ("PlayerDamageText").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void DyingWithOneOtherPlayerLeftHidesSpectating () {
		RegisterScenes ();
		GoOnline ("Ann", 0, 0);
		Remote ("Bob");
		Host.LoadScene ("LOBBY");
		Host.Step (2);
		GameObject.FindWithTag ("Player").GetComponent<PlayerCombat> ().DoDamage (150, "Bear");
		Assert.Equal ("You came 2nd out of 2.", Shown ("PositionKilledText"));
		Assert.Equal ("You got 125 coins!", Shown ("EarnedCoinsText"));
		Host.Step ();
		Assert.Null (GameObject.Find ("SpectateButton"));
		Assert.NotNull (GameObject.Find ("LeaveButton"));
		Assert.Null (GameObject.Find ("INPLAY"));
		Assert.NotEqual ("Win", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void AKillingShotCountsThePlayerOutOnceAndNamesTheShooter () {
		RegisterScenes ();
		GoOnline ("Ann", 0, 0);
		Remote ("Bob");
		Remote ("Al");
		Host.LoadScene ("LOBBY");
		Host.Step (2);
		// Bob's client, as WeaponController does for a killing shot: counts Ann out, places her, names itself.
		PhotonNetwork.room.SetCustomProperties (new Hashtable { { "PlayersLeftCount", 2 } });
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "PositionKilled", 3 }, { "KilledBy", "Bob" } });
		GameObject.FindWithTag ("Player").GetComponent<PhotonView> ().RPC ("a", PhotonNetwork.player, 120);
		Assert.Equal (2, RoomProp ("PlayersLeftCount"));
		Assert.Equal ("You came 3rd out of 3.", Shown ("PositionKilledText"));
		Assert.Equal ("You were killed by Bob!", Shown ("KilledByText"));
		// A later hit on the dead player changes nothing.
		GameObject.FindWithTag ("Player").GetComponent<PlayerCombat> ().DoDamage (10, "Wolf");
		Assert.Equal ("Bob", PhotonNetwork.player.CustomProperties ["KilledBy"]);
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void APlayerAloneNeverWinsALateJoinerCountsAndTheLastOneLeftWins () {
		RegisterScenes ();
		GoOnline ("Ann", 0, 0);
		Host.LoadScene ("LOBBY");
		Host.Step (2);
		MainMenuManager manager = GameObject.Find ("_Manager").GetComponent<MainMenuManager> ();
		Assert.Equal (1, RoomProp ("PlayersStartCount"));
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "DamageDealt", 5 } });
		Assert.Equal ("", manager.WindowString);

		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		Assert.Equal (2, RoomProp ("PlayersStartCount"));
		Assert.Equal (1, RoomProp ("PlayersLeftCount"));
		bob.SetCustomProperties (new Hashtable { { "IsAlive", true } });
		Assert.Equal ("", manager.WindowString);
		PhotonHost.RemoveRemotePlayer (bob);
		Assert.Equal ("Win", manager.WindowString);
	}
}
