using UnityEngine;

/// <summary>
/// Brings an animal back. AnimalBrain leaves one of these where an animal died, under
/// "AnimalSpawners", with AnimalToRespawn set to the animal's AnimalRespawnName and
/// isARespawnedRespawner set; RespawnDelay seconds later the animal prefab (Resources
/// AnimalPrefabFolder + AnimalToRespawn) is placed here and the spawner goes. A spawner placed in
/// the scene (isARespawnedRespawner false) places its animal at once.
/// </summary>
public class AnimalSpawner : MonoBehaviour {

	public string AnimalToRespawn = string.Empty;
	public bool isARespawnedRespawner = false;

	public float RespawnDelay = 300f;
	string AnimalPrefabFolder = "Prefabs/Animals/";

	float respawnTime;

	void Start() {
		respawnTime = Time.time;
		if (isARespawnedRespawner) {
			respawnTime = Time.time + RespawnDelay;
		}
	}

	void Update() {
		if (Time.time < respawnTime) {
			return;
		}

		GameObject _prefab = Resources.Load(AnimalPrefabFolder + AnimalToRespawn, typeof(GameObject)) as GameObject;
		if (_prefab != null) {
			GameObject _animal = (GameObject)Instantiate(_prefab, transform.position, Quaternion.identity);
			_animal.name = AnimalToRespawn;
		} else {
			Debug.Log("AnimalSpawner: no animal prefab at " + AnimalPrefabFolder + AnimalToRespawn);
		}

		// One animal per spawner; its death leaves the next spawner.
		Destroy(gameObject);
		enabled = false;
	}
}
