/*
 * Runs a smelting forge with the same two-timer flow as the cooking fire. An activation with a
 * Smeltable item starts a heating timer, Update turns its expiry into a 60-second pickup window,
 * and an activation inside that window collects the ItemAfterCooked. Unlike the fire, the forge
 * has no lifetime. If the window passes without collection, Update clears the state and the item
 * is lost with a melted message. Chat messages use ShortName wherever one is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Forge_Smelt : MonoBehaviour
{

    public Inventory_Item currentCookingItem;
    /// <summary>
    /// A value of zero marks the timer as not running, so both timers are tested against zero as
    /// well as against Time.time.
    /// </summary>
    private float timeToFinishCooking;
    private float timeToFinishBurning;

    void Start()
    {
    }

    void ActivateObject()
    {
        // Blocks starting another item while the heating timer is still running.
        if (timeToFinishCooking > Time.time && timeToFinishCooking != 0f && currentCookingItem != null)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You are already using this") + ".");
            return;
        }
        // Collection needs the inventory add to succeed. If it fails, the smelted item stays in
        // the forge until its window ends.
        if (timeToFinishBurning > Time.time && timeToFinishBurning != 0f)
        {
            if (InventoryItemFunctions.AddItemToInventory(currentCookingItem.ItemAfterCooked, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You take") + " " + currentCookingItem.ItemAfterCooked.ItemName + ".");
                timeToFinishCooking = 0f;
                timeToFinishBurning = 0f;
                currentCookingItem = null;
            }
            return;
        }
        Inventory_Item selectedItem = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        // Only items whose type is Smeltable are accepted. A ConsumableDrink such as the water
        // bucket falls through to the else branch.
        if (selectedItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Smeltable)
        {
            currentCookingItem = selectedItem;
            // Items with an ItemAfterUsedUp item are not consumed; they take 1 point of use damage and
            // stay in their slot. Only the others are removed below.
            if (currentCookingItem.ItemAfterUsedUp != null)
            {
                InventoryItemFunctions.DamageUseInventoryItem(1);
            }
            // Uses the same formula as the fire: TimeToCook 50 gives 50 - 2 + 1 = 49 seconds,
            // since 100/50 truncates to 2.
            int timeCalc = (int)currentCookingItem.TimeToCook - (int)(100f / currentCookingItem.TimeToCook) + 1;
            timeToFinishCooking = Time.time + timeCalc;
            timeToFinishBurning = 0f;
            string tempName = currentCookingItem.ItemName;
            if (currentCookingItem.ShortName != string.Empty)
            {
                tempName = currentCookingItem.ShortName;
            }
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You started to smelt") + " " + tempName + "..");
            if (currentCookingItem.ItemAfterUsedUp == null)
            {
                List<Inventory_Item> UpdatedInventory = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant), InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
                MultiplayerMemory.instance.PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString(UpdatedInventory);
            }
            // The refresh runs whether the item was removed or only damaged.
            UIFunctions.RefreshConstantInventory();
        }
        else
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Nothing interesting happens") + "..");
            return;
        }
    }
    public void TryCook()
    {

    }

    void Update()
    {
        // When heating finishes, the timer is cleared and a 60-second pickup window starts.
        // currentCookingItem stays set for the pickup branch.
        if (timeToFinishCooking < Time.time && timeToFinishCooking != 0f)
        {
            if (currentCookingItem.ItemName == "Steel ore")
            {
                int failPercent = 2229;
                if (Random.Range(0, 100) > failPercent)
                {
                    timeToFinishCooking = 0f;
                    timeToFinishBurning = 0f;
                    ChatFunctions.AddChatMessage("game", currentCookingItem.ItemName + " " + Languages.instance.Translate("failed to smelt") + ".");
                    currentCookingItem = null;
                    return;
                }
            }
            string tempName = currentCookingItem.ItemName;
            if (currentCookingItem.ShortName != string.Empty)
            {
                tempName = currentCookingItem.ShortName;
            }
            timeToFinishCooking = 0f;
            timeToFinishBurning = Time.time + 60;
            ChatFunctions.AddChatMessage("game", tempName + " " + Languages.instance.Translate("has been smelted") + ".");
        }
        else if (timeToFinishBurning != 0f && timeToFinishBurning < Time.time)
        {
            timeToFinishCooking = 0f;
            timeToFinishBurning = 0f;
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Your") + " " + currentCookingItem.ItemName + " " + Languages.instance.Translate("has melted") + ".");
            currentCookingItem = null;
        }
    }
    /// <summary>
    /// Reports idle only when both timers are zero and nothing is held, so a pending pickup counts
    /// as busy.
    /// </summary>
    public bool checkIfBusy()
    {
        if (timeToFinishBurning == 0f && timeToFinishCooking == 0f && currentCookingItem == null)
        {
            return false;
        }
        return true;
    }
}
