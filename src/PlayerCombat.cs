using UnityEngine;

/// <summary>
/// On each player object. Health is that player's health as this client knows it: for the local
/// player PlayerFunctions' health, for another player's object the value its owner last sent
/// (WeaponController reads it for the enemy bar and to tell a killing shot). Animals hit through
/// DoDamage, other players through the RPC "a" sent to this player's owner. At no health
/// PlayerFunctions opens the Death window, which runs PlayerDeath.DoDeath.
/// </summary>
public class PlayerCombat : Photon.MonoBehaviour {

	public int Health = 100;

	int sentHealth = 100;
	PhotonView avatarView;

	/// <summary>
	/// _source (e.g. the animal's name) becomes the "KilledBy" of a killing hit; an empty one keeps
	/// the KilledBy already set.
	/// </summary>
	public void DoDamage(int _amount, string _source) {
		PlayerDeath _death = GetComponent<PlayerDeath>();
		if (_death != null && _death.isDead) {
			return;
		}

		Health = PlayerFunctions.AddPlayerHealth(-_amount, _source);
		UIFunctions.UpdatePlayerProgressBars();
	}

	/// <summary>
	/// Hits, healing, fire, radiation and hunger change the local player's health: its copy
	/// follows, and the other clients' copy of this player, its avatar, is told through the
	/// avatar's view, once per change.
	/// </summary>
	void Update() {
		if (tag == "Player" && sentHealth != PlayerFunctions.GetPlayerHealth()) {
			Health = sentHealth = PlayerFunctions.GetPlayerHealth();
			if (PhotonNetwork.room != null && avatarView != null) {
				avatarView.RPC("b", PhotonTargets.Others, Health);
			}
		}
	}

	/// <summary>
	/// A hit from another player's gun. The shooter has already set "KilledBy" if it kills.
	/// </summary>
	[PunRPC]
	void a(int _damage) {
		DoDamage(_damage, string.Empty);
	}

	[PunRPC]
	void b(int _health) {
		Health = _health;
	}

	/// <summary>
	/// On the avatar GameNetworking instantiates for each player (tag OtherPlayer): on the other
	/// machines it takes the name that player's object has on its own machine, for the RPCs that
	/// find a player by name; on the owner's it is hidden, only taking the hits sent to its view,
	/// and the player's health goes out through it.
	/// </summary>
	void OnPhotonInstantiate(PhotonMessageInfo _info) {
		if (photonView.isMine) {
			GameObject.FindWithTag("Player").GetComponent<PlayerCombat>().avatarView = photonView;
			gameObject.SetActive(false);
		} else {
			name = (string)photonView.instantiationData[0];
		}
	}
}
