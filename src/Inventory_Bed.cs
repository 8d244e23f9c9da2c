/*
 * Defines the Bed inventory item: a takeable, non-stackable deployable with ID 188 and 80
 * experience. It never degrades, is not worn or consumed, and is crafted in the Miscellaneous tab.
 */
using UnityEngine;

public class Inventory_Bed : Inventory_Item {

	// Use this for initialization
	public Inventory_Bed () {
	    //Set up item info

        this.ItemID = 188;
        this.ItemName = "Bed";
        this.PluralName = "Beds";
        this.ItemDescription = "Used for sleeping.";
        this.ItemMainUsageButton = string.Empty;
        this.ItemTexture = (Texture2D)Resources.Load("Images/Deployables/bed", typeof(Texture2D)) ;

        this.ItemIsStackable = false;
        this.ItemAmount = 1;

        this.ExperienceGainAmount = 80;

        //Set up item buff/combat stats
        this.ItemConsumable = false;

        this.ItemDegradable = false;
        this.ItemMaxHealth = 0;
        this.CurrentHealth = 0;

        this.ItemWearable = false;
        this.ItemWornOn = string.Empty;

        this.InventoryItemTypeObject = InventoryItemType.Deployable;

        this.ItemCraftable = true;
        this.CraftingTabType = "Miscellaneous";

        // Each recipe entry is a fresh item object whose ItemAmount is the quantity: 5 each of
        // fur, hide, string and cloth, 20 items in all.
        Inventory_AnimalFur itemNeeded = new Inventory_AnimalFur();
        itemNeeded.ItemAmount = 5;

        Inventory_AnimalHide itemNeeded1 = new Inventory_AnimalHide();
        itemNeeded1.ItemAmount = 5;

        Inventory_String itemNeeded2 = new Inventory_String();
        itemNeeded2.ItemAmount = 5;

        Inventory_Cloth itemNeeded3 = new Inventory_Cloth();
        itemNeeded3.ItemAmount = 5;

        this.ItemsNeededToCraft.Add(itemNeeded);
        this.ItemsNeededToCraft.Add(itemNeeded1);
        this.ItemsNeededToCraft.Add(itemNeeded2);
        this.ItemsNeededToCraft.Add(itemNeeded3);



        this.isTakeable = true;
        // fireTime is 0.5, twice the Heavy glock's 0.25.
        fireTime = 0.5f;
        }
}
