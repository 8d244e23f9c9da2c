/*
 * Defines wooden stairs as a stackable Building-tab deployable crafted in 3 seconds from 15 wood
 * logs, granting 32 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenStairs : Inventory_Item
{
	public Inventory_WoodenStairs ()
	{
		this.ItemID = 84;
		this.ItemName = "Wooden stairs";
		this.PluralName = "Wooden stairs";
		this.ItemDescription = "Used for upper level builing.";
		this.ItemMainUsageButton = string.Empty;
		// It shares the buildingSlopes texture with the wooden slopes.
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/buildingSlopes",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 32;
		this.ItemConsumable = true;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		this.CraftTimePer = 3.0f;

		this.CraftingTabType = "Building";

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		// At 15 logs, this is the largest wood count among the Building-tab recipes here.
		wl.ItemAmount = 15;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
