/*
 * Runs a cooking fire as a timed state machine shared between ActivateObject and Update.
 * Activating with a cookable item selected takes one unit from the selected slot and starts a
 * heating timer. When Update sees that timer pass, it opens a 60-second window in which the next
 * activation hands over the item's cooked result. The fire destroys its own GameObject once its
 * lifetime runs out, whatever it holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fire_Cook : MonoBehaviour
{

    public Inventory_Item currentCookingItem;
    /// <summary>
    /// Zero means the timer is not running, so each check below tests for zero as well as comparing
    /// with Time.time.
    /// </summary>
    private float timeToFinishCooking;
    private float timeToFinishBurning;
    private float TimeToDie;
    public AudioClip sizzleCookSound;

    // Use this for initialization
    void Start()
    {
        TimeToDie = Time.time + 900; // should last ~15 mins
    }

    void ActivateObject()
    {
        if (timeToFinishCooking > Time.time && timeToFinishCooking != 0f && currentCookingItem != null)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You are already using this") + ".");
            return;
        }
        // During the pickup window the cooked item is handed over. If the inventory add returns
        // null, the state is kept, so another activation can retry until the window closes.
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
        if (selectedItem.isCookable)
        {
            currentCookingItem = selectedItem;
            // Heating time in seconds is TimeToCook minus 100/TimeToCook, both truncated, plus
            // one. For example, TimeToCook 20 gives 20 - 5 + 1 = 16.
            int timeCalc = (int)currentCookingItem.TimeToCook - (int)(100f / currentCookingItem.TimeToCook) + 1;
            timeToFinishCooking = Time.time + timeCalc;
            timeToFinishBurning = 0f;
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You started to heat") + " " + currentCookingItem.ItemName + "..");
            // One unit is removed from the selected constant slot, and the resulting list is
            // written back as the serialized player inventory before the display is refreshed.
            List<Inventory_Item> UpdatedInventory = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant), InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
            MultiplayerMemory.instance.PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString(UpdatedInventory);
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
        if (timeToFinishCooking < Time.time && timeToFinishCooking != 0f)
        {
            timeToFinishCooking = 0f;
            // currentCookingItem stays set here because the pickup branch in ActivateObject still
            // needs its ItemAfterCooked.
            timeToFinishBurning = Time.time + 60;
            ChatFunctions.AddChatMessage("game", currentCookingItem.ItemName + " " + Languages.instance.Translate("has been heated") + ".");
        }
        if (TimeToDie < Time.time && TimeToDie != 0f)
        {
            Destroy(gameObject);
        }
    }
    public bool checkIfBusy()
    {
        if (timeToFinishBurning == 0f && timeToFinishCooking == 0f && currentCookingItem == null)
        {
            return false;
        }
        return true;
    }
}
