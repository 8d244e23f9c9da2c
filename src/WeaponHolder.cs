using UnityEngine;

/// <summary>
/// On "WeaponHolder" in the player's hand. Its children are the held-item models, each named after
/// its item's ItemName; WearWeapon shows the one for the item and hides the rest, so an item
/// without a model (e.g. "empty") leaves the hand empty.
/// </summary>
public class WeaponHolder : MonoBehaviour {

	string CurrentWeaponName = string.Empty;

	/// <summary>
	/// With _playSound the holder's AudioSource (the draw sound), if any, plays when the held item
	/// changes.
	/// </summary>
	public void WearWeapon(Inventory_Item _item, bool _playSound) {
		string _name = _item == null ? string.Empty : _item.ItemName;

		for (int i = 0; i < transform.childCount; i++) {
			GameObject _model = transform.GetChild(i).gameObject;
			_model.SetActive(_model.name == _name);
		}

		if (_playSound && _name != CurrentWeaponName && GetComponent<AudioSource>() != null) {
			GetComponent<AudioSource>().Play();
		}
		CurrentWeaponName = _name;
	}
}
