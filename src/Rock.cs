/*
 * Gives mined resources when UseObject is called, choosing the item by typeOfResource. "any" rolls
 * for stone, iron ore or coal; "coal", "lead", "iron ore" and "obsidian" each give their own item,
 * with obsidian requiring a steel or obsidian pickaxe to be selected. Each successful roll gives
 * one or two items. amountItems, drawn in Start, drops by one for each successful inventory add,
 * and once it falls below one a nothing-left message is shown.
 */
using UnityEngine;

public class Rock : MonoBehaviour {
    public float RespawnTime = 180f;
    public string typeOfResource = string.Empty;
    public int minResource = 1;
    public int maxResource = 1;
    private int amountItems;
    private float inactiveUntilTime;
    private int defaultMin;
    private int defaultMax;

    private AudioSource soundClip;

    void OnBecameVisible () {
    enabled = true;
}

	// Use this for initialization
	void Start () {
        soundClip = GetComponent<AudioSource>();
        // Random.Range with ints excludes the max, and equal bounds return the min. So the
        // defaults 1 and 1 give 1, while bounds of 2 and 5 give 2 to 4.
        amountItems = Random.Range(minResource, maxResource);
        defaultMin = minResource;
        defaultMax = maxResource;
	}

    public void UseObject()
    {

        // The sound plays on every use before any branch runs, including the obsidian refusal and
        // an unrecognised typeOfResource.
        soundClip.Play();
        if(typeOfResource == "any")
        {
            // Random.Range(0, 100) gives 0 to 99, so "> 80" doubles on 81 to 99, which is 19 rolls
            // in 100.
            int doubleChance = Random.Range(0, 100);
            int itemAmountToAdd = 1;
            if (doubleChance > 80)
            {
                itemAmountToAdd = 2;
            }

            Inventory_Item resourceItem;
            int stoneChance = 50;
            int getChance = Random.Range(0, 100);
            // "<= 50" passes on 0 to 50, which is 51 rolls in 100. The other 49 give nothing and
            // leave amountItems unchanged.
            if (getChance <= stoneChance)
            {
                int resourceTypeChance = Random.Range(0, 100);
                // Within a hit, rolls 0 to 79 give stone, 80 to 89 give iron ore and 90 to 99 give
                // coal. For example, 85 fails "< 80" but passes "< 90", giving iron ore.
                if (resourceTypeChance < 80)
                {
                    resourceItem = new Inventory_Stone();
                    resourceItem.ItemAmount = itemAmountToAdd;
                    if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
                    {
                        // The stone message uses a fixed word instead of the item's name, unlike
                        // the other branches.
                        ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " stone.");
                        // amountItems falls only when the inventory add returns non-null, so a
                        // failed add does not use up the rock.
                        amountItems -= 1;
                    }
                }
                else if (resourceTypeChance < 90)
                {
                    resourceItem = new Inventory_IronOre();
                    resourceItem.ItemAmount = itemAmountToAdd;
                    if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
                    {
                        ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                        amountItems -= 1;
                    }
                }
                else
                {
                    resourceItem = new Inventory_Coal();
                    resourceItem.ItemAmount = itemAmountToAdd;
                    if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
                    {
                        ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                        amountItems -= 1;
                    }
                }
            }
        }
        else if(typeOfResource == "coal")
        {
            int doubleChance = Random.Range(0, 100);
            int itemAmountToAdd = 1;
            // "> 60" doubles on 61 to 99, which is 39 rolls in 100. The lead and iron ore branches
            // use the same odds.
            if (doubleChance > 60)
            {
                itemAmountToAdd = 2;
            }
            Inventory_Item resourceItem = new Inventory_Coal();
            resourceItem.ItemAmount = itemAmountToAdd;
            if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                amountItems -= 1;
            }
        }
        else if (typeOfResource == "lead")
        {
            int doubleChance = Random.Range(0, 100);
            int itemAmountToAdd = 1;
            if (doubleChance > 60)
            {
                itemAmountToAdd = 2;
            }
            Inventory_Item resourceItem = new Inventory_LeadOre();
            resourceItem.ItemAmount = itemAmountToAdd;
            if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                amountItems -= 1;
            }
        }
        else if (typeOfResource == "iron ore")
        {
            int doubleChance = Random.Range(0, 100);
            int itemAmountToAdd = 1;
            if (doubleChance > 60)
            {
                itemAmountToAdd = 2;
            }
            Inventory_Item resourceItem = new Inventory_IronOre();
            resourceItem.ItemAmount = itemAmountToAdd;
            if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                amountItems -= 1;
            }
        }
        else if (typeOfResource == "obsidian")
        {
            //will only mine if steel is used
            if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName != "Steel pickaxe" && InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName != "Obsidian pickaxe")
            {
                // Only the two named pickaxes pass. This message is not translated, and the return
                // skips the nothing-left check below.
                ChatFunctions.AddChatMessage("game", "You need to use steel to mine this.");
                return;
            }

            int doubleChance = Random.Range(0, 100);
            int itemAmountToAdd = 1;
            // "> 90" doubles only on 91 to 99, which is 9 rolls in 100.
            if (doubleChance > 90)
            {
                itemAmountToAdd = 2;
            }
            Inventory_Item resourceItem = new Inventory_Obsidian();
            resourceItem.ItemAmount = itemAmountToAdd;
            if (InventoryItemFunctions.AddItemToInventory(resourceItem, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + resourceItem.ItemAmount + " " + resourceItem.ItemName + ".");
                amountItems -= 1;
            }
        }

        // Shown after any use that leaves amountItems below one, including repeated uses of an
        // already emptied rock.
        if (amountItems < 1)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is nothing left to take here."));
        }
    }
}
