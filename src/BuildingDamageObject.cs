using UnityEngine;

/// <summary>
/// On a building piece (the parent of its "BuildingWood" or "BuildingFoundation" colliders). Each
/// hit with a tool that can be used on it (WeaponController) takes DamagePerHit from Health; at
/// no health the piece is removed for every player (RpcHandler).
/// </summary>
public class BuildingDamageObject : MonoBehaviour {

	public int MaxHealth = 300;
	public int Health = 300;
	int DamagePerHit = 25;

	public void UseObject() {
		Health -= DamagePerHit;

		if (GetComponent<AudioSource>() != null) {
			GetComponent<AudioSource>().Play();
		}

		if (Health < 1) {
			ChatFunctions.AddChatMessage("game", "You destroyed this.");
			GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().RemoveObject(PhotonTargets.AllBuffered, gameObject.name);
		} else {
			ChatFunctions.AddChatMessage("game", "Building health: " + Health + "/" + MaxHealth);
		}
	}
}
