/*
 * Defines the low wooden wall as a stackable Building-tab deployable crafted in 3 seconds from 2
 * wood logs, granting 22 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenLowWall : Inventory_Item
{
	public Inventory_WoodenLowWall ()
	{
		this.ItemID = 37;
		this.ItemName = "Wooden low wall";
		this.PluralName = "Wooden low walls";
		this.ItemDescription = "A small wooden wall for building.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/woodenWall",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 22;
		// ItemConsumable is true, as it is for every Building-tab piece here.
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

		// Two logs is the smallest count among the wall recipes here; the door wall needs 4, the
		// window wall 3 and the wall 5.
		wl.ItemAmount = 2;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
