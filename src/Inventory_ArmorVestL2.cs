/*
 * Defines the heavy armor vest (ID 175) as Female-type clothing for the Vest slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_ArmorVestL2 : Inventory_Item
{
	// Use this for initialization
	public Inventory_ArmorVestL2() : base()
    {
        ItemID = 175;
        ItemName = "Armor vest L2";
        PluralName = "Armor vest L2";
        ItemDescription = "Heavy body protection.";

        ItemMainUsageButton = string.Empty;

        ItemTexture = (Texture2D)Resources.Load("Images/Clothing/armorVestM", typeof(Texture2D));

        // Stackability and wear flags keep the base constructor's values.
        ItemAmount = 1;

		InventoryItemTypeObject = InventoryItemType.Clothing;

		CurrentHealth = 0;

		InventoryClothingItemType = InventoryClothingType.Female;
		InventoryClothingItemSlot = InventoryClothingSlot.Vest;
	}
}
