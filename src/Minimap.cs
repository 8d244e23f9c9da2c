using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The minimap: this object's camera looks down on the player from above and follows them, and
/// each loot crate gets an icon (IconPrefab) above it that only the minimap shows. A crate that
/// is emptied and destroyed has its icon removed first.
/// </summary>
public class Minimap : MonoBehaviour {
	public static Minimap instance;

	public GameObject IconPrefab;
	float IconHeight = 50f;
	float CameraHeight = 150f;

	Dictionary<GameObject, GameObject> icons = new Dictionary<GameObject, GameObject>();
	Transform playerTrans;

	void Awake() {
		instance = this;
	}

	void Start() {
		if (IconPrefab == null) {
			return;
		}

		Loot_Crate[] _crates = FindObjectsOfType<Loot_Crate>();
		for (int i = 0; i < _crates.Length; i++) {
			Vector3 _pos = _crates[i].transform.position;
			GameObject _icon = (GameObject)Instantiate(IconPrefab, new Vector3(_pos.x, _pos.y + IconHeight, _pos.z), Quaternion.identity);
			icons[_crates[i].gameObject] = _icon;
		}
	}

	void LateUpdate() {
		if (playerTrans == null) {
			if (GameObject.FindWithTag("Player") == null) {
				return;
			}
			playerTrans = GameObject.FindWithTag("Player").transform;
		}

		transform.position = new Vector3(playerTrans.position.x, playerTrans.position.y + CameraHeight, playerTrans.position.z);
	}

	public void RemoveIcon(GameObject _object) {
		GameObject _icon;
		if (icons.TryGetValue(_object, out _icon)) {
			icons.Remove(_object);
			Destroy(_icon);
		}
	}
}
