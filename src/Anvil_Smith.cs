/*
 * Opens the smithing window when the player activates an anvil while holding one of four hammers,
 * which are matched by exact item name. The held hammer takes 150 use damage before the window
 * opens. Any other selected item only gets a chat refusal.
 */
using UnityEngine;

public class Anvil_Smith : MonoBehaviour
{

    public AudioClip smithSound;
    public bool isBusy;

    void ActivateObject()
    {
        bool IsUsingRightHammer = false;
        Inventory_Item itemInUse = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        // Names are compared case-sensitively, so each must equal the hammer's ItemName exactly,
        // as "Stone hammer" does in Inventory_StoneHammer.
        if (itemInUse.ItemName == "Stone hammer" || itemInUse.ItemName == "Iron hammer" || itemInUse.ItemName == "Steel hammer" || itemInUse.ItemName == "Obsidian hammer")
        {
            IsUsingRightHammer = true;
        }
        if (IsUsingRightHammer == true)
        {
            InventoryItemFunctions.DamageUseInventoryItem(150);
            GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("Inventory", "Smithing", string.Empty, string.Empty);
        }
        else
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You must be wearing a hammer to use this") + ".");
        }
    }

    public bool checkIfBusy()
    {
        return isBusy;
    }
}
