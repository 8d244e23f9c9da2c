/*
 * Defines the anvil as a non-stackable, takeable deployable. Its constructor sets its identity,
 * texture, 80 experience, a fire time of 0.5 and a 10-second crafting recipe of 2 iron ingots and
 * 1 wood log.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Anvil : Inventory_Item
{
	public Inventory_Anvil ()
	{
		this.ItemID = 26;
		this.ItemName = "Anvil";
		this.PluralName = "Anvils";
		this.ItemDescription = "Used for metal smithing.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/anvil",typeof(Texture2D));
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 80;
		this.ItemConsumable = false;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		this.CraftTimePer = 10.0f;

		this.CraftingTabType = "Miscellaneous";

		// Each ingredient is a new item instance whose ItemAmount is set before it is added, so
		// the list entry carries the count.
		Inventory_IronIngot ironIngot = new Inventory_IronIngot();

		ironIngot.ItemAmount = 2;
		this.ItemsNeededToCraft.Add(ironIngot);

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 1;
		this.ItemsNeededToCraft.Add (wl);

		this.isTakeable = true;
		this.fireTime = 0.5f;
	}
}
