/*
 * Hands out a crate's loot one entry per activation. Start copies the configured itemsAndAmounts
 * into thisItemsAndAmounts. Each ActivateObject call parses the first entry as "name;amount" and
 * tries to add that item to the inventory. When the last entry is taken and DieWhenEmpty is set,
 * the crate removes its minimap icon, clears the player collider's current target, refreshes the
 * action button and destroys itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Loot_Crate : MonoBehaviour {
    public List<String> itemsAndAmounts;
    public List<String> thisItemsAndAmounts;
    public bool DieWhenEmpty = true;
    private AudioSource soundClip;

    void OnBecameVisible () {
    enabled = true;
}

	// Use this for initialization
	void Start () {
        soundClip = GetComponent<AudioSource>();
	    foreach (String itemAndAmount in itemsAndAmounts)
        {
            thisItemsAndAmounts.Add(itemAndAmount);
        }
	}
    void ActivateObject()
    {
        if (thisItemsAndAmounts.Count > 0)
        {
            // Example: an entry "X;3" splits into the item name X, looked up through
            // InventoryItemList, and the amount 3, parsed with int.Parse.
            String[] splitArray = thisItemsAndAmounts[0].Split(';');

            Inventory_Item itemToGet = InventoryItemList.getItemClass(splitArray[0]);
            itemToGet.ItemAmount = int.Parse(splitArray[1]);
            // The entry is removed only when the add returns non-null, so a failed add leaves it
            // in place for the next activation.
            if(InventoryItemFunctions.AddItemToInventory(itemToGet, true) != null)
            {
                String noun = itemToGet.ItemName;
                // Any amount above one switches the chat message to the plural name.
                if (itemToGet.ItemAmount > 1)
                    noun = itemToGet.PluralName;

                if (soundClip != null)
                    soundClip.Play();
                thisItemsAndAmounts.RemoveAt(0);
                if (thisItemsAndAmounts.Count < 1 && DieWhenEmpty)
                {
                    Minimap.instance.RemoveIcon(gameObject);
                    GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject = null;
                    UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
                    Destroy(gameObject);
                }
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + itemToGet.ItemAmount + " " + noun + ".");
            }
            
        }
        else
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is nothing here") + ".");
        }
    }
}
