/*
 * Defines cooked bear meat (ID 13) as stackable consumable food that grants 80 experience.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_CookedBearMeat : Inventory_Item
{
	public Inventory_CookedBearMeat() : base()
	{
		ItemID = 13;
		ItemName = "Cooked bear meat";
		PluralName= "Cooked bear meat";
		ItemDescription = "Looks tasty.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/cookedBearMeat", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 80;
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
        ItemConsumable = true;
        HungerHealAmount = 10;

		InventoryItemTypeObject = InventoryItemType.ConsumableFood;

        // Fields are set more than once, and the last assignment wins, so ItemConsumable ends
        // true.
        ItemConsumable = true;

        // This overrides the earlier 10, so the item restores 30.
        HungerHealAmount = 30;
	}


}
