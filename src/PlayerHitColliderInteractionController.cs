using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "PlayerHitCollider", the trigger in front of the player. currentCollidingObject is the
/// object it last began to touch that the player can act on: one with an InworldItem (crates,
/// doors, water, dead animals...) or a melee target WeaponController handles (tags "tree", "rock",
/// "enemy", "OtherPlayer", "fire"). Emptied resources ("InactiveResource") are skipped. The action
/// buttons are redrawn whenever it changes.
/// </summary>
public class PlayerHitColliderInteractionController : MonoBehaviour {

	public GameObject currentCollidingObject;

	static readonly List<string> targetTags = new List<string>() { "tree", "rock", "enemy", "OtherPlayer", "fire" };

	void OnTriggerEnter(Collider _collider) {
		GameObject _object = _collider.gameObject;
		if (_object == currentCollidingObject || !IsInteractive(_object)) {
			return;
		}

		if (currentCollidingObject != null) {
			DeselectInteractiveObject();
		}

		currentCollidingObject = _object;
		if (_object.GetComponent<InworldItem>() != null) {
			_object.GetComponent<InworldItem>().ActivateHighlighted();
		}
		UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
	}

	void OnTriggerExit(Collider _collider) {
		if (_collider.gameObject == currentCollidingObject) {
			DeselectInteractiveObject();
		}
	}

	bool IsInteractive(GameObject _object) {
		if (_object.tag == "InactiveResource") {
			return false;
		}
		return _object.GetComponent<InworldItem>() != null || targetTags.Contains(_object.tag);
	}

	/// <summary>
	/// Forgets the touched object and takes its highlight away.
	/// </summary>
	public void DeselectInteractiveObject() {
		if (currentCollidingObject != null && currentCollidingObject.GetComponent<InworldItem>() != null) {
			currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
		}
		currentCollidingObject = null;
		UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
	}

	/// <summary>
	/// Uses the touched object through its InworldItem. Targets without one (trees, rocks) are for
	/// the held item (WeaponController.TriggerObject), so nothing happens here.
	/// </summary>
	public void ActivateObject() {
		if (currentCollidingObject != null && currentCollidingObject.GetComponent<InworldItem>() != null) {
			currentCollidingObject.GetComponent<InworldItem>().Activate();
		}
	}

	/// <summary>
	/// Takes the touched object itself when its InworldItem names an item that isTakeable (a chest,
	/// door, forge...): the item goes into the inventory and the object is removed for every
	/// player. An item that IsDestroyableInsteadOfTaking (a firepit, a tiki torch) is only removed.
	/// A container still holding items is left alone, and anything else is just used.
	/// </summary>
	public void TakeObject() {
		if (currentCollidingObject == null) {
			return;
		}

		InworldItem _worldItem = currentCollidingObject.GetComponent<InworldItem>();
		if (_worldItem == null) {
			return;
		}

		Inventory_Item _item = InventoryItemList.getItemClass(_worldItem.ItemName);
		if (!_item.isTakeable && !_item.IsDestroyableInsteadOfTaking) {
			ActivateObject();
			return;
		}

		if (_worldItem.IsBeingUsed || HoldsItems(currentCollidingObject)) {
			ChatFunctions.AddChatMessage("game", "Empty this first.");
			return;
		}

		if (_item.isTakeable) {
			_item.ItemAmount = 1;
			if (InventoryItemFunctions.AddItemToInventory(_item, true) == null) {
				return;
			}
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You take") + " " + _item.ItemName + ".");
		} else {
			ChatFunctions.AddChatMessage("game", "You destroyed the " + _item.ItemName + ".");
		}

		string _objectName = currentCollidingObject.name;
		DeselectInteractiveObject();
		GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().RemoveObject(PhotonTargets.AllBuffered, _objectName);
	}

	/// <summary>
	/// A container keeps its contents in its PhotonView's instantiationData[0].
	/// </summary>
	bool HoldsItems(GameObject _object) {
		PhotonView _view = _object.GetComponent<PhotonView>();
		if (_view == null || _view.instantiationData == null || _view.instantiationData.Length == 0 || !(_view.instantiationData[0] is string)) {
			return false;
		}

		string _contents = (string)_view.instantiationData[0];
		if (_contents == string.Empty) {
			return false;
		}

		List<Inventory_Item> _items = InventoryItemFunctions.ParseInventoryItemsFromString(_contents);
		for (int i = 0; i < _items.Count; i++) {
			if (_items[i].ItemName != "empty") {
				return true;
			}
		}
		return false;
	}
}
