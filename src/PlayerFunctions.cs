using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// The local player's needs, each from 0 to MaxValue: health, hunger, thirst, stamina and
/// radiation (the protection left; CaveRadiation wears it down and hurts once it is gone).
/// Player on "_PlayerManager" changes them over time; food, drink, first aid and hazards through
/// these calls.
/// </summary>
public class PlayerFunctions {
	public const int MaxValue = 100;

	private static int health = MaxValue;
	private static int hunger = MaxValue;
	private static int thirst = MaxValue;
	private static int stamina = MaxValue;
	private static int radiation = MaxValue;

	/// <summary>
	/// Health is not held at 0, so callers see a killing blow as a value below 0. At 0 or less
	/// the player dies once: _reason becomes the player's "KilledBy" and the death window opens.
	/// Returns the new health.
	/// </summary>
	public static int AddPlayerHealth(int _amount, string _reason = "") {
		bool _wasAlive = health > 0;

		health = health + _amount;
		if (health > MaxValue) {
			health = MaxValue;
		}

		if (_wasAlive && health <= 0) {
			KillPlayer(_reason);
		}

		return health;
	}

	public static int GetPlayerHealth() {
		return health;
	}

	public static int AddPlayerHunger(int _amount) {
		hunger = Mathf.Clamp(hunger + _amount, 0, MaxValue);
		return hunger;
	}

	public static int GetPlayerHunger() {
		return hunger;
	}

	public static int AddPlayerThirst(int _amount) {
		thirst = Mathf.Clamp(thirst + _amount, 0, MaxValue);
		return thirst;
	}

	public static int GetPlayerThirst() {
		return thirst;
	}

	public static int AddPlayerStamina(int _amount) {
		stamina = Mathf.Clamp(stamina + _amount, 0, MaxValue);
		return stamina;
	}

	public static int GetPlayerStamina() {
		return stamina;
	}

	public static int AddPlayerRadiation(int _amount) {
		radiation = Mathf.Clamp(radiation + _amount, 0, MaxValue);
		return radiation;
	}

	public static int GetPlayerRadiation() {
		return radiation;
	}

	/// <summary>
	/// Every need full again, for a new game scene.
	/// </summary>
	public static void ResetPlayerStats() {
		health = MaxValue;
		hunger = MaxValue;
		thirst = MaxValue;
		stamina = MaxValue;
		radiation = MaxValue;
	}

	private static void KillPlayer(string _reason) {
		if (_reason != string.Empty) {
			PhotonNetwork.player.SetCustomProperties(new Hashtable() { { "KilledBy", _reason } });
		}

		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Death", string.Empty);
	}
}
