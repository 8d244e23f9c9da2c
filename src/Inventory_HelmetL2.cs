/*
 * Defines the heavy helmet (ID 177) as Female-type clothing for the Head slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_HelmetL2 : Inventory_Item {

	// Use this for initialization
	public Inventory_HelmetL2() : base()
    {
        ItemID = 177;
        ItemName = "Helmet L2";
        PluralName = "Helmet L2";
        ItemDescription = "Heavy protection helmet";

        ItemMainUsageButton = string.Empty;

        ItemTexture = (Texture2D)Resources.Load("Images/Clothing/heavyHelmetM", typeof(Texture2D));

        // Stackability and wear flags keep the base constructor's values.
        ItemAmount = 1;

		CurrentHealth = 0;

		InventoryItemTypeObject = InventoryItemType.Clothing;

		InventoryClothingItemType = InventoryClothingType.Female;
		InventoryClothingItemSlot = InventoryClothingSlot.Head;
	}
}
