using UnityEngine;

/// <summary>
/// Swaps the selected container for a filled one, or passes boats and fishing rods on to the weapon
/// controller.
/// </summary>
public class Water_Collect : MonoBehaviour {
    public float nextTryTime;
   
    void ActivateObject()
    {
        if(Time.time < nextTryTime)
        {
            return;
        }
        // One-second cooldown; activations within a second of the last one are ignored.
        nextTryTime = Time.time + 1;

        bool canWater = false;
        Inventory_Item interactI = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        if (interactI.ItemName == "Wooden bucket" || interactI.ItemName == "Steel bowl" || interactI.ItemName == "Glass vial" || interactI.ItemName == "Empty waterskin")
        {
            canWater = true;
        }
        Inventory_Item newItem = null;
        // "Wooden bucket of water" also maps to a new filled bucket, for the refill branch below.
        if (interactI.ItemName == "Wooden bucket" || interactI.ItemName == "Wooden bucket of water")
        {
            newItem = new Inventory_WoodenBucketWater();
        }
        else if (interactI.ItemName == "Empty waterskin" || interactI.ItemName == "Waterskin")
        {
            newItem = new Inventory_Waterskin();
        }
        // Only the four empty containers named above reach this branch.
        if (canWater)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You collected water") + ".");
            InventoryItemFunctions.ChangeItemToNewFromCellNum(InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), newItem);
            // Re-equips the newly swapped item so the held item matches the inventory cell.
            GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
        }
        else if(interactI.ItemName != "Wooden boat" && interactI.ItemName != "Vial of water" && interactI.InventoryItemLootToolType != Inventory_Item.InventoryLootToolType.FishingRod)
        {
            // A drink below its max health is replaced with newItem; a full one is left as is.
            if(interactI.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
            {
                if (interactI.CurrentHealth < interactI.ItemMaxHealth)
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
        else if (interactI.ItemName == "Wooden boat" || interactI.InventoryItemLootToolType == Inventory_Item.InventoryLootToolType.FishingRod)
        {
            WeaponController.instance.TriggerObject(true);
        }
    }
}
