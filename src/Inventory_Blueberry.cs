/*
 * Defines the blueberry (ID 14) as stackable food with HungerHealAmount 3, feedable to animals and
 * not craftable.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Blueberry : Inventory_Item {
	// Use this for initialization
	public Inventory_Blueberry() : base()
	{
		ItemID = 14;
		ItemName = "Blueberry";
		PluralName= "Blueberries";
		ItemDescription = "Not very filling, but taste nice.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/blueberry", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		// ItemConsumable is false while the item type is still ConsumableFood.
		ItemConsumable = false;
		HungerHealAmount = 3;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		fireTime = 0.75f;
		IsFeedableToAnimals = true;
		ItemCraftable = false;
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
	}
}
