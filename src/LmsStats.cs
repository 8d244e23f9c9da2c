using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "LMS_STATS" in a match scene: the match's results table, one entry per player at the same
/// index in each list, kept by player ID and taken from the player's properties every frame while
/// that player is in the room, so a player who left stays in the table (placed when it left, if
/// it was alive then).
/// A rank is the player's "PositionKilled" (-1 while alive, so for the winner). The object is
/// kept across scene loads (DontDestroyOnLoad) and keeps the last table after the room is left,
/// so the title scene's stats window (LmsStatsController) can show it; that window then destroys
/// it. A newer LMS_STATS replaces an older one.
/// </summary>
public class LmsStats : MonoBehaviour {

	static LmsStats current;

	public List<int> PlayerIds = new List<int>();
	public List<string> PlayerNames = new List<string>();
	public List<int> PlayerKills = new List<int>();
	public List<int> PlayerDamageDealt = new List<int>();
	public List<int> PlayerKilledRank = new List<int>();

	void Awake() {
		if (current != null && current != this) {
			// Deactivated at once so GameObject.Find("LMS_STATS") finds only this one.
			current.gameObject.SetActive(false);
			Destroy(current.gameObject);
		}
		current = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update() {
		if (PhotonNetwork.room == null) {
			return;
		}

		PhotonPlayer[] _players = PhotonNetwork.playerList;

		for (int i = 0; i < _players.Length; i++) {
			int _row = PlayerIds.IndexOf(_players[i].ID);
			if (_row == -1) {
				_row = PlayerIds.Count;
				PlayerIds.Add(_players[i].ID);
				PlayerNames.Add(string.Empty);
				PlayerKills.Add(0);
				PlayerDamageDealt.Add(0);
				PlayerKilledRank.Add(-1);
			}
			PlayerNames[_row] = _players[i].NickName;
			PlayerKills[_row] = IntProperty(_players[i], "PlayerKills", 0);
			PlayerDamageDealt[_row] = IntProperty(_players[i], "DamageDealt", 0);
			PlayerKilledRank[_row] = IntProperty(_players[i], "PositionKilled", -1);
		}

		// A player who left while alive is placed then, as a death would place it.
		for (int i = 0; i < PlayerIds.Count; i++) {
			if (PlayerKilledRank[i] == -1 && System.Array.FindIndex(_players, _p => _p.ID == PlayerIds[i]) == -1) {
				PlayerKilledRank[i] = GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().GetPlayersAliveCount() + 1;
			}
		}
	}

	static int IntProperty(PhotonPlayer _player, string _key, int _default) {
		object _value = _player.CustomProperties[_key];
		if (_value is int) {
			return (int)_value;
		}
		return _default;
	}
}
