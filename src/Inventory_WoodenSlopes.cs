/*
 * Defines wooden slopes as a stackable Building-tab deployable crafted in 3 seconds from 5 wood
 * logs, granting 32 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenSlopes : Inventory_Item
{
	public Inventory_WoodenSlopes ()
	{
		this.ItemID = 35;
		this.ItemName = "Wooden slopes";
		this.PluralName = "Wooden slopes";
		this.ItemDescription = "Used for upper level builing.";
		this.ItemMainUsageButton = string.Empty;
		// The wooden stairs load this same buildingSlopes texture.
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

		// The lone recipe entry is a wood log item whose ItemAmount of 5 is the count.
		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 5;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
