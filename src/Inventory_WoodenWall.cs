/*
 * Defines the wooden wall as a stackable Building-tab deployable crafted in 3 seconds from 5 wood
 * logs, granting 38 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenWall : Inventory_Item
{
	public Inventory_WoodenWall ()
	{
		this.ItemID = 27;
		this.ItemName = "Wooden wall";
		this.PluralName = "Wooden walls";
		this.ItemDescription = "A wooden wall for building.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/woodenWall",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		// 38 is the highest experience value among the wall pieces here; the door wall gives 20,
		// the low wall 22 and the window wall 32.
		this.ExperienceGainAmount = 38;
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

		// There is one recipe entry: a wood log item with an ItemAmount of 5.
		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 5;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
