/*
 * Defines the wooden door wall as a stackable Building-tab deployable crafted in 3 seconds from 4
 * wood logs, granting 20 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenDoorWall : Inventory_Item
{
	public Inventory_WoodenDoorWall ()
	{
		this.ItemID = 33;
		this.ItemName = "Wooden door wall";
		this.PluralName = "Wooden door walls";
		this.ItemDescription = "A wooden wall and door.";
		this.ItemMainUsageButton = string.Empty;
		// It uses the same woodenWall texture as the plain, low and window walls.
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/woodenWall",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 20;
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

		// There is one recipe entry: a wood log item whose ItemAmount of 4 is the count.
		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 4;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
