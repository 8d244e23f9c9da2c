/*
 * Fills the inherited item fields in the constructor, so the foundation is listed in the Building
 * crafting tab as a consumable deployable with the buildingFoundation texture.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Stackable foundation piece that grants 60 experience. Crafting takes 3 seconds, and the recipe
/// list holds the stone and wood log entries added below.
/// </summary>
public class Inventory_WoodenFoundation : Inventory_Item
{
	public Inventory_WoodenFoundation ()
	{
		this.ItemID = 19;
		this.ItemName = "Wooden foundation";
		this.PluralName = "Wooden foundations";
		this.ItemDescription = "A foundation for any building.";
		this.ItemMainUsageButton = string.Empty;
		// The wooden panel loads this same buildingFoundation texture.
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/buildingFoundation",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 60;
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

		// Stone is added first with a count of 20, then wood logs with 5, so the recipe list holds
		// two entries in that order.
		Inventory_Stone s = new Inventory_Stone();

		s.ItemAmount = 20;
		this.ItemsNeededToCraft.Add (s);

		Inventory_WoodLogs wl = new Inventory_WoodLogs();

		wl.ItemAmount = 5;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
