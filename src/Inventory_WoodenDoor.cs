/*
 * Defines the wooden door as a stackable, takeable deployable in the Building tab, crafted in 3
 * seconds from 3 wood logs.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenDoor : Inventory_Item
{
	public Inventory_WoodenDoor ()
	{
		this.ItemID = 39;
		this.ItemName = "Wooden door";
		this.PluralName = "Wooden doors";
		this.ItemDescription = "A wooden door.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/woodenDoor",typeof(Texture2D));

		// ExperienceGainAmount is assigned again a few lines down, and the later value of 80 is
		// the one the object keeps.
		this.ExperienceGainAmount = 25;
		this.ItemIsStackable = true;
		this.ItemAmount = 1;
		this.ItemConsumable = true;
		this.ExperienceGainAmount = 80;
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

		wl.ItemAmount = 3;
		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
		// isTakeable is true here, while the other Building-tab pieces in this document leave it
		// unset.
		this.isTakeable = true;
	}
}
