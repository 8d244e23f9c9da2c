using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Lives on "MEMORY" and is kept across scenes: the player's inventory and worn clothing in
/// InventoryItemFunctions' string form, the chosen character, and the scene the loading screen
/// goes on to. A second MEMORY, made when the title scene loads again, removes itself.
/// </summary>
public class MultiplayerMemory : MonoBehaviour {
	public static MultiplayerMemory instance;

	/// <summary>
	/// 16 slots "ItemID;ItemAmount;CurrentHealth" joined by ','; an empty slot is "0;1;0".
	/// </summary>
	public ObscuredString PlayerInventory = EmptySlots(16);

	/// <summary>
	/// Worn clothing, six slots in the same form: Head, Torso, Pants, Shoes, Mask, Vest.
	/// </summary>
	public ObscuredString PlayerEquip = EmptySlots(6);

	public string playerCharacter = string.Empty;

	/// <summary>
	/// The scene the loading screen (build index 2) loads next.
	/// </summary>
	public string NextSceneToLoad = string.Empty;

	/// <summary>
	/// True while the game scene was reached from a Photon room.
	/// </summary>
	public bool PlayingOnline = false;

	public bool IsInCave = false;

	void Awake() {
		if (instance != null && instance != this) {
			// Deactivated at once so GameObject.Find("MEMORY") finds only the kept one.
			gameObject.SetActive(false);
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnLevelWasLoaded(int _level) {
		if (_level != 2 || instance != this) {
			return;
		}

		PlayingOnline = PhotonNetwork.room != null;

		if (NextSceneToLoad != string.Empty) {
			StartCoroutine(LoadNextScene());
		}
	}

	/// <summary>
	/// Loads on the frame after the loading screen appeared, and clears the name so a later
	/// visit to the loading screen does not go there again.
	/// </summary>
	IEnumerator LoadNextScene() {
		yield return null;

		string _sceneName = NextSceneToLoad;
		NextSceneToLoad = string.Empty;
		Application.LoadLevel(_sceneName);
	}

	private static string EmptySlots(int _count) {
		string _slots = "0;1;0";
		for (int i = 1; i < _count; i++) {
			_slots = _slots + ",0;1;0";
		}
		return _slots;
	}
}
