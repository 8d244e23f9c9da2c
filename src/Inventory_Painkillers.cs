/*
 * Defines painkillers as a stackable consumable of type Painkillers that takes 3 to use.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Painkillers : Inventory_Item
{
	public Inventory_Painkillers ()
	{
		this.ItemID = 180;
		this.ItemName = "Painkillers";
		this.PluralName = "Painkillers";
		this.ItemDescription = "Auto regen health over time.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/painkillers",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;

		this.InventoryItemTypeObject = InventoryItemType.Painkillers;
		this.ItemConsumable = true;
		// HungerHealAmount is explicitly zero, unlike the first aid kit's 70, and nothing else
		// here sets a healing amount.
		this.HungerHealAmount = 0;
		this.TimeToUse = 3.0f;
	}
}
