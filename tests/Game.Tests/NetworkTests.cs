/*
 * Drives the online flow from the title, the save-slot window, match chat and last-man-standing
 * rounds through clicks, RPCs and Photon custom properties, then checks the texts, prefs and
 * properties the game leaves behind. The constructor registers the three scenes by name and build
 * index, and each test loads what it needs. Remote players come from the shared join and remote
 * helpers. They act only by having their custom properties set or by being removed, and outgoing
 * RPCs are read back from PhotonHost.SentRpcs. Tests in which the local player dies end with
 * PlayerFunctions.ResetPlayerStats.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UiText = UnityEngine.UI.Text;

/// <summary>N1–N4: going online, the single-player slots, chat and a last-man-standing match, in the example's scenes.</summary>
public class NetworkTests : GameTest {

	/// <summary>The example's title, loading and match scenes; the match without its world objects.</summary>
	public NetworkTests () {
		// Each scene is registered under both its name and its build index, and the tests below
		// load them by name.
		Host.RegisterScene ("Titlescreen", 0, Scenes.BuildTitle);
		Host.RegisterScene ("LoadingScreen", 2, Scenes.BuildLoading);
		Host.RegisterScene ("LOBBY", 3, delegate { Scenes.Match (); });
	}

	/// <summary>The match scene loaded in the room, each remote player's avatar arriving as that player sends it.</summary>
	static void Match () {
		// The avatars are placed after the load so they belong to the freshly built match scene. x
		// alternates 100, -100, 100…, so Bob and Al stand 200 apart, which lets the spectate
		// checks tell them apart with a 10-unit distance.
		Host.LoadScene ("LOBBY");
		float x = 100f;
		foreach (PhotonPlayer p in PhotonNetwork.otherPlayers) {
			Scenes.RemoteAvatar (p, new Vector3 (x, 0f, 0f));
			x = -x;
		}
		// Two steps run before the caller reads the room's start and left counts, which the first
		// assertions after Match depend on.
		Host.Step (2);
	}

	/// <summary>The kills and damage the local player has dealt in the match.</summary>
	static void Dealt (int kills, int damage) {
		// Written to the local player's custom properties, where the result windows and the stats
		// table read them: Dealt(1, 40) makes the death window say "You killed 1 players, dealing
		// 40 damage."
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "PlayerKills", kills }, { "DamageDealt", damage } });
	}

	/// <summary>This player's avatar, hidden here, which takes the hits the others send.</summary>
	static PhotonView Avatar () { return PhotonHost.SentInstantiations [0]; }

	/// <summary>The title loaded and its save slots window opened.</summary>
	static StartSinglePlayerWindowPrefab OpenSlots () {
		Title ();
		// FindWithTag finds only active objects, so if StartButton did not open the window the
		// GetComponent call on null fails right here.
		Click (GameObject.Find ("StartButton"));
		return GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ();
	}

	/// <summary>
	/// The value comes back boxed, so Assert.Equal(3, RoomProp(...)) passes only if the game stored
	/// an int, not another numeric type.
	/// </summary>
	static object RoomProp (string key) { return PhotonNetwork.room.CustomProperties [key]; }

	// --- N1 go online ---

	[Fact]
	public void GoingOnlineJoinsANewRoomAndTheLoadingSceneGoesOnToTheLobby () {
		// Set before the slots open, because the online flow copies this gender into
		// "PlayerGender" and MultiplayerMemory.playerCharacter, as the last assertions check.
		PlayerPrefs.SetString ("CurrentGameGender", "female");
		OpenSlots ();
		Click (GameObject.Find ("CreateButton"));
		// Three steps let the connection come up before the gender panel and the status text are
		// read.
		Host.Step (3);
		GenderSelectPanelPrefab panel = GameObject.FindWithTag ("GenderSelectPanel").GetComponent<GenderSelectPanelPrefab> ();
		Assert.Equal ("Connected online.", Shown ("ServerStatusText"));
		// The name field starts with a generated "Guest…" name, which is also saved in
		// ObscuredPrefs. Typing "Ann" later replaces both the saved name and the Photon nickname.
		string guest = ObscuredPrefs.GetString ("PlayerName");
		Assert.StartsWith ("Guest", guest);
		Assert.Equal (guest, panel.NameText.text);

		panel.NameTextField.text = "Ann";
		Click (GameObject.Find ("PlayOnlineButton"));
		// Five steps carry the game through connecting, creating the room and the loading scene,
		// which moves on to LOBBY by itself.
		Host.Step (5);

		Assert.Equal ("LOBBY", Application.loadedLevelName);
		Assert.True (PhotonNetwork.inRoom);
		// The created room allows 22 players and stores 0 as its "password". A new player starts
		// alive with "Nature" as killer, and NextSceneToLoad is empty once the lobby is reached.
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
		OpenSlots ();
		Click (GameObject.Find ("CreateButton"));
		// After 44 seconds of idling in the gender panel the client is still connected, and three
		// seconds later it is not, so the idle limit falls between the two.
		Host.Wait (44f, 0.5f);
		Assert.True (PhotonNetwork.connected);
		Host.Wait (3f, 0.5f);
		Assert.False (PhotonNetwork.connected);
		// The disconnect removes the gender panel and leaves no window string. Only the OK button
		// of the disconnected panel returns to the title, where the OK button is gone and
		// StartButton is back.
		Assert.Null (GameObject.FindWithTag ("GenderSelectPanel"));
		Assert.Equal ("", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Click (GameObject.Find ("OkButton"));
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("OkButton"));
		Assert.NotNull (GameObject.Find ("StartButton"));
	}

	// --- N2 single-player slots ---

	static void SaveSlot (int slot, string id, string name, string gender) {
		// The slot number is appended directly to each key, but the gender key appends the game id
		// after a space. Every slot gets the same date value.
		PlayerPrefs.SetString ("SavedGame" + slot, id);
		PlayerPrefs.SetString ("GameName" + slot, name);
		PlayerPrefs.SetInt ("SavedGameDate" + slot, 86400);
		PlayerPrefs.SetString ("CurrentGender " + id, gender);
	}

	[Fact]
	public void SlotsAreShownSelectedDeletedAndPlayedThroughTheLoadingScene () {
		// Two of the three slots are used. Slot 2 stays empty, so its play button is hidden and
		// CreateButton shows, while DeleteButton waits for a selection.
		SaveSlot (0, "g100", "Island", "male");
		SaveSlot (1, "g200", "Beach", "female");
		StartSinglePlayerWindowPrefab w = OpenSlots ();
		Assert.Equal ("Island", Shown ("GameName 0"));
		Assert.Equal ("Friday, 02 January 1970 00:00:00", Shown ("GameDate 0"));
		Assert.Equal ("Empty", Shown ("EmptyText 2"));
		// Each cell's gender icon follows its "CurrentGender <id>" key: g100 gets the male texture
		// and g200 the female one.
		Assert.Same (w.MaleTexture, GameObject.Find ("CellGender 0").GetComponent<GUITexture> ().texture);
		Assert.Same (w.FemaleTexture, GameObject.Find ("CellGender 1").GetComponent<GUITexture> ().texture);
		Assert.False (w.PlayButtons [2].activeSelf);
		Assert.True (w.CreateButton.activeSelf);
		Assert.False (w.DeleteButton.activeSelf);

		// Selecting a used cell greys its background and shows DeleteButton. Pressing delete swaps
		// that cell's normal state for its confirmation state, and only "Yes 0" clears the slot.
		Click (GameObject.Find ("CellBg 0"));
		Assert.Same (w.GreyTransTexture, GameObject.Find ("CellBg 0").GetComponent<GUITexture> ().texture);
		Assert.True (w.DeleteButton.activeSelf);
		Click (w.DeleteButton);
		Assert.True (w.CellSureStatesObjects [0].activeSelf);
		Assert.False (w.CellNormalStatesObjects [0].activeSelf);
		Click (GameObject.Find ("Yes 0"));
		// Deleting empties SavedGame0 and redraws cell 0 as empty, while slot 1 keeps "Beach":
		// slots are not shifted up.
		Assert.Equal ("", PlayerPrefs.GetString ("SavedGame0"));
		Assert.Equal ("Empty", Shown ("EmptyText 0"));
		Assert.False (w.PlayButtons [0].activeSelf);
		Assert.False (w.DeleteButton.activeSelf);
		Assert.Equal ("Beach", Shown ("GameName 1"));

		// FreeGameButton opens exactly one URL, an app-store page on the device.
		Click (GameObject.Find ("FreeGameButton"));
		Assert.StartsWith ("market://details?id=", Assert.Single (Host.OpenedUrls));

		// Playing slot 1 goes to the loading scene with g200 and slot number 1 in PlayerPrefs and
		// writes 0 for its multiplayer flag; the -1 default would show through if that key were
		// never written.
		Click (GameObject.Find ("Play 1"));
		Assert.Equal ("LoadingScreen", Application.loadedLevelName);
		Assert.Equal ("g200", PlayerPrefs.GetString ("CurrentGameID"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentGameNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayingMultiplayer g200", -1));
		Assert.False (MultiplayerMemory.instance.PlayingOnline);
	}

	[Fact]
	public void OnlyAUsedSlotIsSelectedAPressAgainDeselectsAndNoKeepsTheSave () {
		// All three slots are used, so CreateButton is hidden.
		SaveSlot (0, "g100", "Island", "male");
		SaveSlot (1, "g200", "Beach", "male");
		SaveSlot (2, "g300", "Cave", "male");
		StartSinglePlayerWindowPrefab w = OpenSlots ();
		Assert.False (w.CreateButton.activeSelf);
		// A second press on the selected cell deselects it: DeleteButton hides and the background
		// returns to the black texture.
		Click (GameObject.Find ("CellBg 1"));
		Click (GameObject.Find ("CellBg 1"));
		Assert.False (w.DeleteButton.activeSelf);
		Assert.Same (w.BlackTransTexture, GameObject.Find ("CellBg 1").GetComponent<GUITexture> ().texture);

		Click (GameObject.Find ("CellBg 2"));
		Click (w.DeleteButton);
		// "No 2" keeps the save and puts cell 2 back in its normal state.
		Click (GameObject.Find ("No 2"));
		Assert.Equal ("g300", PlayerPrefs.GetString ("SavedGame2"));
		Assert.True (w.CellNormalStatesObjects [2].activeSelf);
		Assert.False (w.CellSureStatesObjects [2].activeSelf);

		// Cell 0 still shows as used, but its key is now empty. The press does not select it, and
		// it clears the selection of cell 2 and hides DeleteButton, so the emptiness check reads
		// PlayerPrefs at press time.
		PlayerPrefs.SetString ("SavedGame0", "");
		Click (GameObject.Find ("CellBg 0"));
		Assert.Same (w.BlackTransTexture, GameObject.Find ("CellBg 2").GetComponent<GUITexture> ().texture);
		Assert.False (w.DeleteButton.activeSelf);
	}

	// --- N3 chat ---

	/// <summary>The match scene with the player where the coordinates read 6,76.</summary>
	static ChatController ChatScene () {
		// The player is moved after the load and before the steps, so the chat's coordinate prefix
		// reads 6,76 when a line is sent.
		Host.LoadScene ("LOBBY");
		GameObject.FindWithTag ("Player").transform.position = new Vector3 (1030.7f, 0f, 1100.2f);
		Host.Step (2);
		return GameObject.Find ("InputChat").GetComponent<ChatController> ();
	}

	/// <summary>
	/// Both helpers look the objects up by name on every call, so they always see the scene
	/// currently loaded.
	/// </summary>
	static string ChatBox () { return GameObject.Find ("ChatText").GetComponent<UiText> ().text; }
	static InputField ChatField () { return GameObject.Find ("InputChat").GetComponent<InputField> (); }

	/// <summary>What the event system sends the selected field when the pointer presses another object.</summary>
	static PointerEventData Press (GameObject pressed) {
		// Only the raycast's object is set. The chat checks below show that a press on the send
		// button keeps the typed line, while a press anywhere else discards it.
		return new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = pressed } };
	}

	[Fact]
	public void AChatLineReachesEveryPlayerWithTheSendersNameAndCoordinates () {
		// Ann is in a room with Bob, so a sent line goes to Bob as an RPC as well as into Ann's
		// own box.
		JoinRoom ("Ann");
		PhotonPlayer bob = Remote ("Bob");
		ChatController chat = ChatScene ();
		// Selecting the field shows the send button. Pressing that button deselects the field
		// first, as a real tap would, and the line must survive that for SendChatMessage to send
		// it.
		chat.OnSelect (new BaseEventData ());
		Assert.True (chat.sendButton.activeSelf);
		ChatField ().text = "meet at the lake";
		chat.OnDeselect (Press (chat.sendButton));
		chat.SendChatMessage ();
		// Own lines are white and read "name: coordinates: text". The RPC carries the same text
		// without colour tags, then the field is cleared and the send button hidden again.
		Assert.Equal ("<color=white>Ann: 6,76: meet at the lake</color>", ChatBox ());
		PhotonHost.SentRpc sent = Assert.Single (PhotonHost.SentRpcs, r => r.Method == "ReceiveChatMessage");
		Assert.Equal (bob, sent.To);
		Assert.Equal ("Ann: 6,76: meet at the lake", sent.Args [0]);
		Assert.Equal ("", ChatField ().text);
		Assert.False (chat.sendButton.activeSelf);
		// A press elsewhere leaves the field and discards the line.
		chat.OnSelect (new BaseEventData ());
		ChatField ().text = "draft";
		chat.OnDeselect (Press (GameObject.Find ("Coords")));
		Assert.Equal ("", ChatField ().text);
		Assert.False (chat.sendButton.activeSelf);

		// Bob's line arrives through the same RPC on MULTIPLAYER's view.
		GameObject.Find ("MULTIPLAYER").GetComponent<PhotonView> ().RPC ("ReceiveChatMessage", PhotonNetwork.player, "Bob: 1,2: on my way");
		// A received line is appended after a newline in a different colour, so the box holds
		// Ann's line and then Bob's.
		Assert.EndsWith ("\n<color=#f4ff89ff>Bob: 1,2: on my way</color>", ChatBox ());
	}

	[Fact]
	public void ChatRefusesFastEmptyAndLongLinesAndOldLinesExpire () {
		// No room is joined here, so accepted lines reach only the local box, and the Assert.Empty
		// below finds no RPC.
		PhotonNetwork.playerName = "Ann";
		ChatController chat = ChatScene ();
		ChatField ().text = "hello";
		chat.SendChatMessage ();
		Assert.Equal ("<color=white>Ann: 6,76: hello</color>", ChatBox ());
		// A second line straight after the first is refused with a warning in the box, and its
		// text stays in the field.
		ChatField ().text = "again";
		chat.SendChatMessage ();
		Assert.EndsWith ("\n<color=white>You typed too fast, please wait..</color>", ChatBox ());
		Assert.Equal ("again", ChatField ().text);
		// After 5.2 seconds the box holds only the warning: "hello" has expired, but the warning
		// added later has not.
		Host.Wait (5.2f);
		Assert.Equal ("<color=white>You typed too fast, please wait..</color>", ChatBox ());
		// 81 characters and a lone space are both refused without a new warning, while 80
		// characters are accepted, so 80 is the longest line allowed.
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
		// Ann has 1 kill and 40 damage before the match. With Bob and Al, the room counts three at
		// the start and three left.
		JoinRoom ("Ann");
		Dealt (1, 40);
		PhotonPlayer bob = Remote ("Bob");
		Remote ("Al");
		Match ();
		Assert.Equal (3, RoomProp ("PlayersStartCount"));
		Assert.Equal (3, RoomProp ("PlayersLeftCount"));
		// The 65.2 seconds of play appear below as "00:01:05" survived.
		Host.Wait (65.2f, 0.5f);

		GameObject player = GameObject.FindWithTag ("Player");
		// An RPC named "a" carrying 30 is sent to Ann's own avatar. Afterwards her health reads
		// 70, and an RPC named "b" carrying 70 has gone to Bob.
		Avatar ().RPC ("a", PhotonNetwork.player, 30);
		Host.Step ();
		Assert.Equal (70, player.GetComponent<PlayerCombat> ().Health);
		Assert.Contains (PhotonHost.SentRpcs, r => r.Method == "b" && r.To == bob && (int)r.Args [0] == 70);
		// 80 damage is more than the 70 left, so this hit from "Wolf" kills Ann and opens the
		// death window.
		player.GetComponent<PlayerCombat> ().DoDamage (80, "Wolf");

		// Dying while three are counted places Ann 3rd of 3, lowers PlayersLeftCount to 2, sets
		// PositionKilled 3 and IsAlive false, and pays 300 coins for 1 kill, 40 damage and 65
		// seconds.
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
		// _PlayerManager is gone at once, but INPLAY only after the next step, which is why a step
		// comes before that check.
		Assert.Null (GameObject.Find ("_PlayerManager"));
		Host.Step ();
		Assert.Null (GameObject.Find ("INPLAY"));

		// Spectating closes the death window and announces itself in chat. The camera follows Bob
		// (Player2) first; NextPlayer moves to Al (Player3) and then wraps back to Bob, and
		// PreviousPlayer steps back to Al.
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
		// Called at the end of every test in which the local player died.
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void TheLastPlayerAliveWinsLeavesForTheTitleAndSeesTheResultsTable () {
		JoinRoom ("Ann");
		// Ann has 2 kills and 90 damage, and Bob is the only other player, so the room starts with
		// two.
		Dealt (2, 90);
		PhotonPlayer bob = Remote ("Bob");
		Match ();
		Host.Wait (30.2f, 0.5f);
		// Bob's client reporting him dead in 2nd place is enough to end the round: Ann wins 1st of
		// 2 and earns 850 coins after 30 seconds.
		bob.SetCustomProperties (new Hashtable { { "IsAlive", false }, { "PositionKilled", 2 } });

		Assert.Equal ("Win", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		Assert.Equal ("You came 1st out of 2!", Shown ("PositionKilledText"));
		Assert.Equal ("You killed 2 players, dealing 90 damage.", Shown ("KilledPlayersText"));
		Assert.Equal ("You survived 00:00:30.", Shown ("SurvivedTimeText"));
		Assert.Equal ("You got 850 coins!", Shown ("EarnedCoinsText"));
		Assert.Equal (850, (int)ObscuredPrefs.GetInt ("GameCoins"));
		// The win sets GameWasPlayed to 1, the flag the fullscreen ad waits for.
		Assert.Equal (1, PlayerPrefs.GetInt ("GameWasPlayed"));
		Host.Step ();
		Assert.Null (GameObject.Find ("INPLAY"));

		// Leaving returns to the title and disconnects. The round's results are then shown by the
		// title's StatsButton.
		Click (GameObject.Find ("LeaveButton"));
		Host.Step (2);
		Assert.Equal ("Titlescreen", Application.loadedLevelName);
		Assert.False (PhotonNetwork.connected);

		Click (GameObject.Find ("StatsButton"));
		// The table lists players by place: Ann first with her kills and damage, Bob second, and
		// the third cell hidden because only two played. Opening the table removes the LMS_STATS
		// object.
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
	public void APlayerWhoLeftAliveBeforeTheEndStaysInTheResultsTableAtTheirPlace () {
		JoinRoom ("Ann");
		Remote ("Bob");
		PhotonPlayer al = Remote ("Al");
		Match ();
		// Al's stats are set first, and one step lets them arrive before he is removed.
		al.SetCustomProperties (new Hashtable { { "PlayerKills", 1 }, { "DamageDealt", 20 } });
		Host.Step ();
		PhotonHost.RemoveRemotePlayer (al);
		Host.Step ();
		// Al has left, so he no longer counts as alive, and Ann dying here is placed 2nd of 3.
		GameObject.FindWithTag ("Player").GetComponent<PlayerCombat> ().DoDamage (150, "Bear");
		Assert.Equal ("You came 2nd out of 3.", Shown ("PositionKilledText"));
		Host.Step ();
		Click (GameObject.Find ("LeaveButton"));
		Host.Step (2);

		Click (GameObject.Find ("StatsButton"));
		LmsStatsController table = GameObject.Find ("StatsWindow(Clone)").GetComponent<LmsStatsController> ();
		// Al still appears in the table, in third place with his 1 kill and 20 damage, below Bob
		// and Ann.
		Assert.Equal ("Bob", table.PlayerCells [0].transform.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Assert.Equal ("Ann", table.PlayerCells [1].transform.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Transform third = table.PlayerCells [2].transform;
		Assert.Equal ("Al", third.Find ("PlayerNameText").GetComponent<GUIText> ().text);
		Assert.Equal ("1", third.Find ("PlayerKillsText").GetComponent<GUIText> ().text);
		Assert.Equal ("20", third.Find ("PlayerDamageText").GetComponent<GUIText> ().text);
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void AWinnerLeftAloneByPlayersWhoLeftSharesFirstPlace () {
		JoinRoom ("Ann");
		PhotonPlayer bob = Remote ("Bob"), cleo = Remote ("Cleo");
		Match ();
		// With both others gone Ann wins, and the "out of" figure is the start count of 3, not the
		// number of players left.
		PhotonHost.RemoveRemotePlayer (bob);
		PhotonHost.RemoveRemotePlayer (cleo);
		Assert.Equal ("You came 1st out of 3!", Shown ("PositionKilledText"));
		// The share button opens exactly one URL, whose text starts with Ann's place.
		Click (GameObject.Find ("Share_Twitter"));
		Assert.StartsWith ("https://twitter.com/intent/tweet?text=I%20just%20came%201st%20", Assert.Single (Host.OpenedUrls));
	}

	[Fact]
	public void DyingWithOneOtherPlayerLeftHidesSpectating () {
		JoinRoom ("Ann");
		Remote ("Bob");
		Match ();
		// With only Bob left, dying gives 2nd of 2 and 125 coins. After a step the spectate button
		// is gone, LeaveButton stays, and Ann gets no Win window.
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
		JoinRoom ("Ann");
		Remote ("Bob");
		Remote ("Al");
		Match ();
		// Bob's client, as WeaponController does for a killing shot: counts Ann out, places her, names itself.
		PhotonNetwork.room.SetCustomProperties (new Hashtable { { "PlayersLeftCount", 2 } });
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "PositionKilled", 3 }, { "KilledBy", "Bob" } });
		Avatar ().RPC ("a", PhotonNetwork.player, 120);
		Assert.Equal (2, RoomProp ("PlayersLeftCount"));
		Assert.Equal ("You came 3rd out of 3.", Shown ("PositionKilledText"));
		Assert.Equal ("You were killed by Bob!", Shown ("KilledByText"));
		// A later hit on the dead player changes nothing.
		GameObject.FindWithTag ("Player").GetComponent<PlayerCombat> ().DoDamage (10, "Wolf");
		// A further hit on the dead player leaves KilledBy as "Bob"; the "Wolf" damage changes
		// nothing.
		Assert.Equal ("Bob", PhotonNetwork.player.CustomProperties ["KilledBy"]);
		PlayerFunctions.ResetPlayerStats ();
	}

	[Fact]
	public void APlayerAloneNeverWinsALateJoinerCountsAndTheLastOneLeftWins () {
		// Alone in the room, the start count is 1. A property change that reaches the end check
		// below still opens no window.
		JoinRoom ("Ann");
		Match ();
		MainMenuManager manager = GameObject.Find ("_Manager").GetComponent<MainMenuManager> ();
		Assert.Equal (1, RoomProp ("PlayersStartCount"));
		PhotonNetwork.player.SetCustomProperties (new Hashtable { { "DamageDealt", 5 } });
		Assert.Equal ("", manager.WindowString);

		// A player joining after the match began raises both counts to 2. When he leaves, Ann is
		// the last one and wins.
		PhotonPlayer bob = Remote ("Bob");
		Assert.Equal (2, RoomProp ("PlayersStartCount"));
		Assert.Equal (2, RoomProp ("PlayersLeftCount"));
		Assert.Equal ("", manager.WindowString);
		PhotonHost.RemoveRemotePlayer (bob);
		Assert.Equal ("Win", manager.WindowString);
	}
}
