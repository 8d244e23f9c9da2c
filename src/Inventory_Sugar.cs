/*
 * Defines sugar cane as a stackable crafting material that is neither consumable nor craftable,
 * with a fire time of 0.75.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Sugar : Inventory_Item
{
	public Inventory_Sugar ()
	{
		this.ItemID = 135;
		this.ItemName = "Sugar cane";
		this.PluralName = "Sugar canes";
		this.ItemDescription = "Useful crafting resource.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Materials/sugarcane",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		// Important stats
		this.ItemConsumable = false;
		this.HungerHealAmount = 3;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;



		this.fireTime = 0.75f;
		// ItemCraftable is false and no recipe entries are added, so ItemsNeededToCraft receives
		// nothing here.
		this.ItemCraftable = false;
	}
}
