/*
 * Defines the light helmet (ID 176) as Female-type clothing for the Head slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_HelmetL1 : Inventory_Item 
{

	// Use this for initialization
	public Inventory_HelmetL1() : base()
    {
        ItemID = 176;
        ItemName = "Helmet L1";
        PluralName = "Helmet L1";
        ItemDescription = "Light protection helmet";

        ItemMainUsageButton = string.Empty;

        ItemTexture = (Texture2D)Resources.Load("Images/Clothing/lightHelmetM", typeof(Texture2D));

        // Stackability and wear flags keep the base constructor's values.
        ItemAmount = 1;

		CurrentHealth = 0;

		InventoryItemTypeObject = InventoryItemType.Clothing;

		InventoryClothingItemType = InventoryClothingType.Female;
		InventoryClothingItemSlot = InventoryClothingSlot.Head;
	}
}
