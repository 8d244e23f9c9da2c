using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// On "MULTIPLAYER": the last man standing match. A match starts when a match scene (after the
/// loading scene, build index 2) is reached in a room: TimeGameStarted is taken, and the master
/// client sets the room's "PlayersStartCount" and "PlayersLeftCount", again whenever a player
/// joins; when a player leaves, "PlayersLeftCount" becomes the players still alive. A player is
/// alive while the "IsAlive" player property is true. When only the local player is left alive
/// in a match begun by more than one, the Win window opens.
/// INPLAY_OBJECT holds the in-play HUD and SPECTATOR_OBJECT the spectator's; the player is
/// spectating while SPECTATOR_OBJECT is active. Leaving the room returns to the title screen.
/// </summary>
public class GameNetworking : MonoBehaviour {

	public GameObject INPLAY_OBJECT;
	public GameObject SPECTATOR_OBJECT;

	public float TimeGameStarted = 0f;

	bool isMatchRunning = false;
	bool hasWon = false;

	public bool IsSpectating {
		get { return SPECTATOR_OBJECT != null && SPECTATOR_OBJECT.activeSelf; }
	}

	void Start() {
		StartMatch();
	}

	void OnLevelWasLoaded(int _level) {
		StartMatch();
	}

	void StartMatch() {
		if (isMatchRunning || PhotonNetwork.room == null || Application.loadedLevel <= 2) {
			return;
		}
		isMatchRunning = true;
		hasWon = false;
		TimeGameStarted = Time.time;
		SetPlayerCounts();
		InstantiateAvatar();
		WearSavedOutfit();
	}

	/// <summary>
	/// The local player's avatar on every other machine: the Resources prefab "PlayerAvatar",
	/// given the local player object's name (PlayerCombat.OnPhotonInstantiate), which is made
	/// unique in the room by the player's ID.
	/// </summary>
	void InstantiateAvatar() {
		Transform _player = GameObject.FindWithTag("Player").transform;
		_player.name = "Player" + PhotonNetwork.player.ID;
		PhotonNetwork.Instantiate("PlayerAvatar", _player.position, _player.rotation, 0, new object[] { _player.name });
	}

	/// <summary>
	/// Master client only: everyone in the room started, and PlayersLeftCount is those alive.
	/// </summary>
	void SetPlayerCounts() {
		if (!PhotonNetwork.isMasterClient) {
			return;
		}
		Hashtable _counts = new Hashtable();
		_counts.Add("PlayersStartCount", PhotonNetwork.playerList.Length);
		_counts.Add("PlayersLeftCount", GetPlayersAliveCount());
		PhotonNetwork.room.SetCustomProperties(_counts);
	}

	/// <summary>
	/// The local player wears the outfit saved for the saved gender (CharacterCustomization);
	/// CosmeticsHolder also shows it to the other players.
	/// </summary>
	void WearSavedOutfit() {
		string _gender = PlayerPrefs.GetString("CurrentGameGender");
		GameObject.FindWithTag("Player").GetComponentInChildren<CosmeticsHolder>().DoVisualClothing(_gender, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString(_gender == "male" ? "MaleOutfit" : "FemaleOutfit"));
	}

	/// <summary>
	/// Sends a chat line to every other player (ChatFunctions.AddChatMessageToServer); the sender
	/// shows its own line locally.
	/// </summary>
	public void AddChatMessageToAllPlayers(string _msg) {
		GetComponent<RpcHandler>().SendChatMessage(PhotonTargets.Others, _msg);
	}

	/// <summary>
	/// Counts the room's players whose "IsAlive" property is true; 0 outside a room.
	/// </summary>
	public int GetPlayersAliveCount() {
		int _alive = 0;
		PhotonPlayer[] _players = PhotonNetwork.playerList;
		for (int i = 0; i < _players.Length; i++) {
			object _isAlive = _players[i].CustomProperties["IsAlive"];
			if (_isAlive is bool && (bool)_isAlive) {
				_alive++;
			}
		}
		return _alive;
	}

	/// <summary>
	/// Called by the death window before it reads the room's PlayersLeftCount. A killing shot has
	/// already counted the player out and set its "PositionKilled"; any other death (an animal,
	/// a fall, radiation) is counted out here and gets its place.
	/// </summary>
	public void MyPlayerDied() {
		if (PhotonNetwork.room == null) {
			return;
		}

		object _position = PhotonNetwork.player.CustomProperties["PositionKilled"];
		if (_position is int && (int)_position != -1) {
			return;
		}

		object _left = PhotonNetwork.room.CustomProperties["PlayersLeftCount"];
		if (!(_left is int)) {
			return;
		}

		int _playersLeft = (int)_left - 1;
		Hashtable _roomProps = new Hashtable();
		_roomProps.Add("PlayersLeftCount", _playersLeft);
		PhotonNetwork.room.SetCustomProperties(_roomProps);

		Hashtable _playerProps = new Hashtable();
		_playerProps.Add("PositionKilled", _playersLeft + 1);
		PhotonNetwork.player.SetCustomProperties(_playerProps);
	}

	void OnPhotonPlayerConnected(PhotonPlayer _newPlayer) {
		if (isMatchRunning) {
			SetPlayerCounts();
		}
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer _otherPlayer) {
		if (isMatchRunning && PhotonNetwork.isMasterClient) {
			Hashtable _left = new Hashtable();
			_left.Add("PlayersLeftCount", GetPlayersAliveCount());
			PhotonNetwork.room.SetCustomProperties(_left);
		}
		CheckForWinner();
	}

	void OnPhotonPlayerPropertiesChanged(object[] _playerAndUpdatedProps) {
		CheckForWinner();
	}

	void CheckForWinner() {
		if (!isMatchRunning || hasWon || PhotonNetwork.room == null) {
			return;
		}

		object _startCount = PhotonNetwork.room.CustomProperties["PlayersStartCount"];
		if (!(_startCount is int) || (int)_startCount < 2) {
			return;
		}

		object _isAlive = PhotonNetwork.player.CustomProperties["IsAlive"];
		if (!(_isAlive is bool) || !(bool)_isAlive || GetPlayersAliveCount() != 1) {
			return;
		}

		GameObject _player = GameObject.FindWithTag("Player");
		if (_player != null && _player.GetComponent<PlayerDeath>() != null && _player.GetComponent<PlayerDeath>().isDead) {
			return;
		}

		hasWon = true;
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Win", string.Empty);
	}

	void OnLeftRoom() {
		isMatchRunning = false;
		Application.LoadLevel("Titlescreen");
	}
}
