using UnityEngine;

/// <summary>
/// On "_PlayerManager": runs the local player's needs over time. Hunger and thirst fall slowly
/// and hurt once empty, stamina recovers, radiation protection recovers outside radiation, and
/// health regenerates until the time given to StartRegeningHealth. The death window deactivates
/// this object, which stops all of it.
/// </summary>
public class Player : MonoBehaviour {
	/// <summary>
	/// Set while the player is in the radiation cave, where CaveRadiation wears the protection
	/// down instead.
	/// </summary>
	public bool IsInRadiation = false;

	float hungerInterval = 30f;
	float thirstInterval = 20f;
	float staminaInterval = 1f;
	float radiationInterval = 9f;
	float regenInterval = 10f;

	float nextHungerTick;
	float nextThirstTick;
	float nextStaminaTick;
	float nextRadiationTick;
	float nextRegenTick;

	/// <summary>
	/// Time.time until which health regenerates; 0 means not regenerating.
	/// </summary>
	float regenHealthUntil = 0f;

	void Start() {
		// A new game scene starts with full needs.
		PlayerFunctions.ResetPlayerStats();
		UIFunctions.UpdatePlayerProgressBars();

		nextHungerTick = Time.time + hungerInterval;
		nextThirstTick = Time.time + thirstInterval;
		nextStaminaTick = Time.time + staminaInterval;
		nextRadiationTick = Time.time + radiationInterval;
	}

	void FixedUpdate() {
		bool _changed = false;

		if (Time.time > nextHungerTick) {
			nextHungerTick = Time.time + hungerInterval;
			// Hunger already at 0 costs health instead.
			if (PlayerFunctions.GetPlayerHunger() > 0) {
				PlayerFunctions.AddPlayerHunger(-1);
			} else {
				PlayerFunctions.AddPlayerHealth(-1, "starvation");
			}
			_changed = true;
		}

		if (Time.time > nextThirstTick) {
			nextThirstTick = Time.time + thirstInterval;
			if (PlayerFunctions.GetPlayerThirst() > 0) {
				PlayerFunctions.AddPlayerThirst(-1);
			} else {
				PlayerFunctions.AddPlayerHealth(-1, "thirst");
			}
			_changed = true;
		}

		if (Time.time > nextStaminaTick) {
			nextStaminaTick = Time.time + staminaInterval;
			if (PlayerFunctions.GetPlayerStamina() < PlayerFunctions.MaxValue) {
				PlayerFunctions.AddPlayerStamina(1);
				_changed = true;
			}
		}

		if (Time.time > nextRadiationTick) {
			nextRadiationTick = Time.time + radiationInterval;
			if (!IsInRadiation && PlayerFunctions.GetPlayerRadiation() < PlayerFunctions.MaxValue) {
				PlayerFunctions.AddPlayerRadiation(1);
				_changed = true;
			}
		}

		if (regenHealthUntil != 0f) {
			if (Time.time > regenHealthUntil) {
				regenHealthUntil = 0f;
			} else if (Time.time > nextRegenTick) {
				nextRegenTick = Time.time + regenInterval;
				PlayerFunctions.AddPlayerHealth(1);
				_changed = true;
			}
		}

		if (_changed) {
			UIFunctions.UpdatePlayerProgressBars();
		}
	}

	/// <summary>
	/// Regenerates 1 health every 10 s until Time.time reaches _untilTime. A later call moves
	/// the end.
	/// </summary>
	public void StartRegeningHealth(float _untilTime) {
		if (regenHealthUntil == 0f) {
			nextRegenTick = Time.time + regenInterval;
		}
		regenHealthUntil = _untilTime;
	}
}
