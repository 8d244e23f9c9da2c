/*
 * Hands a dead mob's loot to the player, one entry per activation. Each entry is a string
 * "name;amount;tool" that is parsed into an inventory item. Its tool part must be ANY or equal the
 * loot tool type of the selected inventory item. When the last entry is taken, the mob is retagged
 * InactiveResource, deselected and unhighlighted, so it cannot be looted again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MobLoot : MonoBehaviour {

	//our own loot list/quantity/tool holder, example:
	//"item01;11;ANY"
	public List<string> ItemsAndAmounts;

	//called by other scripts to additem and decrease quantity:
	void ActivateObject ()
	{
        //first check to see if there is anything left to loot:
        if (ItemsAndAmounts.Count > 0)
		{

			// At most one entry is taken per call. A wrong tool or a living mob ends the call, and
			// a successful add removes the entry and returns. The loop moves on only when
			// AddItemToInventory returns null.
			for (int i=0; i<ItemsAndAmounts.Count; i++)
			{
				//get the item name array:
				string[] _itemNameArray = ItemsAndAmounts[i].Split(';');

				//get the item class:
				Inventory_Item _item = InventoryItemList.getItemClass(_itemNameArray[0]);//ItemID 0, because it is a SPLIT STRING (item01;quantity)

				//set the quantity:
				_item.ItemAmount = int.Parse(_itemNameArray[1]);//ItemID 1, because it is a SPLIT STRING (item01;quantity)

				//get the tool type:
				string _requiredToolType = _itemNameArray[2];//ItemID 2, because it is a SPLIT STRING (item01;quantity;tool)

				//if we have the tool in our hand:
				if (_requiredToolType == "ANY" || InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemLootToolType.ToString() == _requiredToolType)
				{

					//we really only want a mob to give loot after it has died:
					if (!GetComponent<MobBrain>().IsDead)
					{
						// The tool check comes first: a living mob reports a missing tool, but
						// with the right tool the call returns silently.
						return;
					}

					//get the item (last (true) because we don't want it added to our hotbar):
					if(InventoryItemFunctions.AddItemToInventory(_item, true) != null)
					{

						//format grammar for plural if needed:
						string _displayString = _item.ItemName;
						// PluralName is used for any amount above 1, e.g. 11 of an item.
						if (_item.ItemAmount > 1)
						{
							_displayString = _item.PluralName;
						}

						//remove text item from array:
						ItemsAndAmounts.RemoveAt(i);

						//deactivate resource if this is the last item to loot:
						if (ItemsAndAmounts.Count < 1)
						{
							//remove this item from being an active interactable resource:
							transform.tag = "InactiveResource";

                            //remove saved interactive object so that we cannot loot it again:
                            GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().DeselectInteractiveObject();

                            //remove the highlight that says you can loot it:
                            GetComponent<InworldItem>().DeactivateHighlighted();

						}

						//display what we got:
						ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got")+" "+_item.ItemAmount.ToString()+" "+_displayString+".");
						return;
					}

				}else{
					//send error if we did not have the right tool:
					ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You need a tool to use this.")+".");
					return;
				}

			}

		}else{
			//error text:
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is nothing here")+".");
		}


	}

}
