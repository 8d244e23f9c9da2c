/*
 * Defines cooked beef (ID 57) as stackable consumable food that grants 50 experience and restores
 * 25 hunger.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_CookedBeef : Inventory_Item
{
	public Inventory_CookedBeef() : base()
	{
		ItemID = 57;
		ItemName = "Cooked beef";
		PluralName= "Cooked beef";
		ItemDescription = "Juicy cooked steak.";
		ItemMainUsageButton = string.Empty;
		// Loads the cookedBearMeat texture.
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/cookedBearMeat", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 50;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
        ItemConsumable = true;

		InventoryItemTypeObject = InventoryItemType.ConsumableFood;

        ItemConsumable = true;

        HungerHealAmount = 25;
	}
}
