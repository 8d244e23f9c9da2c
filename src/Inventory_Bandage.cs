/*
 * Defines the bandage (ID 179) as a stackable, consumable FirstAid item with HungerHealAmount 10
 * and TimeToUse 4.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Bandage : Inventory_Item 
{
	public Inventory_Bandage() : base()
	{
		ItemID = 179;
		ItemName = "Bandage";
		PluralName= "Bandage";
		ItemDescription = "Healing health pack.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/bandages", typeof(Texture2D));
        ItemIsStackable = true;
		ItemAmount = 1;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;

		InventoryItemTypeObject = InventoryItemType.FirstAid;

        ItemConsumable = true;

        HungerHealAmount = 10;

		// Any use timing beyond this value is applied elsewhere.
		TimeToUse = 4f;
	}
}
