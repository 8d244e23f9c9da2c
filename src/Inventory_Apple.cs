/*
 * Defines the apple as a stackable consumable food item with ID 1 that restores 3 hunger.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Apple : Inventory_Item
{
	// Use this for initialization
	public Inventory_Apple() : base()
	{
		ItemID = 1;
		ItemName = "Apple";
		PluralName= "Apples";
		ItemDescription = "A fresh picked juicy apple.";
		ItemMainUsageButton = string.Empty;
		// Resources.Load returns null for a missing asset, so ItemTexture is then null.
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/apple", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		fireTime = 0.75f;

        InventoryItemTypeObject = InventoryItemType.ConsumableFood;

        ItemConsumable = true;

        HungerHealAmount = 3;
	}


}
