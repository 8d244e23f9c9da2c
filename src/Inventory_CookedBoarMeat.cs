/*
 * Defines cooked boar meat (ID 16) as stackable consumable food that grants 38 experience and
 * restores 20 hunger.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_CookedBoarMeat : Inventory_Item
{
	public Inventory_CookedBoarMeat() : base()
	{
		ItemID = 16;
		ItemName = "Cooked boar meat";
		PluralName= "Cooked boar meat";
		ItemDescription = "Looks tasty, but not filling.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/cookedBearMeat", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 38;
		// Set false here, then later assignments set it true, which is the value that remains.
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
        ItemConsumable = true;

		InventoryItemTypeObject = InventoryItemType.ConsumableFood;

        ItemConsumable = true;

        HungerHealAmount = 20;
	}


}
