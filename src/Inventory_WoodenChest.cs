/*
 * Defines the wooden chest as a non-stackable, takeable deployable that can store items. It is
 * crafted in 15 seconds from 5 wood logs and grants 20 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WoodenChest : Inventory_Item
{
	public Inventory_WoodenChest ()
	{
		this.ItemID = 40;
		this.ItemName = "Wooden chest";
		this.PluralName = "Wooden chests";
		this.ItemDescription = "Storage for your items.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/woodenChest",typeof(Texture2D));
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 20;
		this.ItemConsumable = false;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		// Among the items in this document, only this one sets CanStoreItems.
		this.CanStoreItems = true;
		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		// At 15 seconds, this is the longest craft time of the items here.
		this.CraftTimePer = 15.0f;

		this.CraftingTabType = "Miscellaneous";

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 5;

		this.ItemsNeededToCraft.Add (wl);
		this.isTakeable = true;
		this.fireTime = 0.5f;
	}
}
