/*
 * Defines the wooden window wall as a stackable Building-tab deployable crafted in 3 seconds from
 * 3 wood logs, granting 32 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenWindowWall : Inventory_Item
{
	public Inventory_WoodenWindowWall ()
	{
		this.ItemID = 36;
		this.ItemName = "Wooden window wall";
		this.PluralName = "Wooden window walls";
		this.ItemDescription = "A wooden wall with a window.";
		this.ItemMainUsageButton = string.Empty;
		// It uses the same woodenWall texture as the other wall pieces.
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/woodenWall",typeof(Texture2D));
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

		// The single recipe entry is a wood log item whose ItemAmount of 3 is the count.
		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 3;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
