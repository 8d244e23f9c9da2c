/*
 * Defines the light armor vest (ID 161) as Female-type clothing for the Vest slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_ArmorVestL1 : Inventory_Item {

	public Inventory_ArmorVestL1() : base()
    {
        ItemID = 161;
        ItemName = "Armor vest L1";
        PluralName = "Armor vest L1";
        ItemDescription = "Light body protection.";

        ItemMainUsageButton = string.Empty;

        ItemTexture = (Texture2D)Resources.Load("Images/Clothing/radiationJacketM", typeof(Texture2D));

        // Stackability and wear flags keep the base constructor's values.
        ItemAmount = 1;

		InventoryItemTypeObject = InventoryItemType.Clothing;

		CurrentHealth = 0;

		InventoryClothingItemType = InventoryClothingType.Female;
		InventoryClothingItemSlot = InventoryClothingSlot.Vest;
	}


}
