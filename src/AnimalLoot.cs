using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loot of a dead animal, taken like MobLoot: each entry is "item name;quantity;tool", where
/// tool is "ANY" or the InventoryLootToolType the held item must have, e.g. "Raw bear meat;3;ANY".
/// The component starts disabled; AnimalBrain enables it when the animal dies. InworldItem's
/// BroadcastMessage reaches disabled components too, so a living animal gives nothing.
/// </summary>
public class AnimalLoot : MonoBehaviour {

	public List<string> ItemsAndAmounts = new List<string>();

	/// <summary>
	/// Reached through InworldItem.Activate; gives the first entry, one entry per use.
	/// </summary>
	void ActivateObject() {
		if (!enabled) {
			return;
		}

		if (ItemsAndAmounts.Count < 1) {
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is nothing here") + ".");
			return;
		}

		string[] _itemNameArray = ItemsAndAmounts[0].Split(';');

		Inventory_Item _item = InventoryItemList.getItemClass(_itemNameArray[0]);
		_item.ItemAmount = int.Parse(_itemNameArray[1]);
		string _requiredToolType = _itemNameArray[2];

		if (_requiredToolType != "ANY" && InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemLootToolType.ToString() != _requiredToolType) {
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You need a tool to use this.") + ".");
			return;
		}

		// A full inventory leaves the entry for a later try.
		if (InventoryItemFunctions.AddItemToInventory(_item, true) == null) {
			return;
		}

		string _displayString = _item.ItemName;
		if (_item.ItemAmount > 1) {
			_displayString = _item.PluralName;
		}

		ItemsAndAmounts.RemoveAt(0);

		// The emptied carcass is no longer an interactive resource.
		if (ItemsAndAmounts.Count < 1) {
			transform.tag = "InactiveResource";
			GameObject _hitCollider = GameObject.Find("PlayerHitCollider");
			if (_hitCollider != null) {
				_hitCollider.GetComponent<PlayerHitColliderInteractionController>().DeselectInteractiveObject();
			}
			if (GetComponent<InworldItem>() != null) {
				GetComponent<InworldItem>().DeactivateHighlighted();
			}
		}

		ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + _item.ItemAmount.ToString() + " " + _displayString + ".");
	}
}
