using UnityEngine;

/// <summary>
/// On the player's collider object (tag "Player"). A fire (FireCollision) sets the player on fire;
/// while burning the player loses BurnDamage health every BurnTickTime seconds through
/// PlayerFunctions, until water (WaterCollision) puts it out or BurnTime has passed.
/// </summary>
public class PlayerFire : MonoBehaviour {

	public bool IsOnFire = false;

	float BurnTime = 10f;
	float BurnTickTime = 1f;
	int BurnDamage = 3;

	/// <summary>
	/// Flames shown on the player while burning, if set.
	/// </summary>
	public GameObject FireEffectObject;

	float fireEndTime;
	float nextBurnTime;

	/// <summary>
	/// Catching fire again while burning makes it last BurnTime from now.
	/// </summary>
	public void SetOnFire() {
		if (!IsOnFire) {
			IsOnFire = true;
			nextBurnTime = Time.time + BurnTickTime;
			ChatFunctions.AddChatMessage("game", "You are on fire!");
			if (FireEffectObject != null) {
				FireEffectObject.SetActive(true);
			}
		}
		fireEndTime = Time.time + BurnTime;
	}

	public void StopFire() {
		if (!IsOnFire) {
			return;
		}
		IsOnFire = false;
		ChatFunctions.AddChatMessage("game", "The fire is out.");
		if (FireEffectObject != null) {
			FireEffectObject.SetActive(false);
		}
	}

	void Update() {
		if (!IsOnFire) {
			return;
		}

		PlayerDeath death = GetComponent<PlayerDeath>();
		if (death != null && death.isDead) {
			StopFire();
			return;
		}

		if (Time.time > nextBurnTime) {
			nextBurnTime = Time.time + BurnTickTime;
			PlayerFunctions.AddPlayerHealth(-BurnDamage, "fire");
			UIFunctions.UpdatePlayerProgressBars();
		}

		if (Time.time > fireEndTime) {
			StopFire();
		}
	}
}
