/*
 * Defines cooked chicken as a stackable food item that grants 30 experience and has a
 * HungerHealAmount of 15, with every field set in the constructor.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_CookedChicken : Inventory_Item
{
	public Inventory_CookedChicken ()
	{
		this.ItemID = 53;
		this.ItemName = "Cooked chicken";
		this.PluralName = "Cooked chicken";
		this.ItemDescription = "Delicious chicken.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/cookedChicken",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;
		this.ExperienceGainAmount = 30;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemConsumable = true;

		this.InventoryItemTypeObject = InventoryItemType.ConsumableFood;
		// ItemConsumable was already set to true above, so this second assignment leaves the value
		// unchanged.
		this.ItemConsumable = true;
		this.HungerHealAmount = 15;
	}
}
