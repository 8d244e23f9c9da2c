/*
 * Handles using a water source with the selected inventory item, at most once per second through
 * nextTryTime. One of the four empty containers is swapped in its inventory cell for newItem and
 * re-worn through WeaponController. A drink below full health is refilled. A boat or fishing rod
 * triggers WeaponController's object action instead, and other items get a chat message.
 */
using UnityEngine;

public class Water_Collect : MonoBehaviour {
    public float nextTryTime;
   
    void ActivateObject()
    {
        if(Time.time < nextTryTime)
        {
            return;
        }
        // The cooldown is set before any checks, so even a refused attempt starts the wait. For
        // example, a try at 10.2s blocks further tries until 11.2s.
        nextTryTime = Time.time + 1;

        bool canWater = false;
        Inventory_Item selectedItem = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        if (selectedItem.ItemName == "Wooden bucket" || selectedItem.ItemName == "Steel bowl" || selectedItem.ItemName == "Glass vial" || selectedItem.ItemName == "Empty waterskin")
        {
            canWater = true;
        }
        // Steel bowl and Glass vial pass canWater but match neither branch below, so newItem stays
        // null for them.
        Inventory_Item newItem = null;
        // "Wooden bucket of water" and "Waterskin" also map to a new filled one, for the refill branch below.
        if (selectedItem.ItemName == "Wooden bucket" || selectedItem.ItemName == "Wooden bucket of water")
        {
            newItem = new Inventory_WoodenBucketWater();
        }
        else if (selectedItem.ItemName == "Empty waterskin" || selectedItem.ItemName == "Waterskin")
        {
            newItem = new Inventory_Waterskin();
        }
        if (canWater)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You collected water") + ".");
            InventoryItemFunctions.ChangeItemToNewFromCellNum(InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), newItem);
            // The selected item is read again after the swap, so the worn item matches the cell's
            // new contents.
            GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
        }
        else if(selectedItem.ItemName != "Wooden boat" && selectedItem.ItemName != "Vial of water" && selectedItem.InventoryItemLootToolType != Inventory_Item.InventoryLootToolType.FishingRod)
        {
            // Reached by any item other than the four empties, the boat, the vial of water and
            // fishing rods; only drinks go on to the refill check.
            if(selectedItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
            {
                // A drink below its max health counts as partly used and is replaced in its cell
                // with newItem.
                if (selectedItem.CurrentHealth < selectedItem.ItemMaxHealth)
                {
                    InventoryItemFunctions.ChangeItemToNewFromCellNum(InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), newItem);
                    ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You collected water") + ".");
                }
                else
                {
                    ChatFunctions.AddChatMessage("game", Languages.instance.Translate("This is already full") + ".");
                }
            }
            else
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You must be wearing a bucket to use this") + ".");
            }
        }
        else if (selectedItem.ItemName == "Wooden boat" || selectedItem.InventoryItemLootToolType == Inventory_Item.InventoryLootToolType.FishingRod)
        {
            // This branch repeats the boat and fishing rod test, so "Vial of water" matches no
            // branch and only starts the cooldown.
            WeaponController.instance.TriggerObject(true);
        }
    }
}
