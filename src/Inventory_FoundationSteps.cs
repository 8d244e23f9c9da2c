/*
 * Defines foundation steps as a stackable deployable in the Building tab, crafted in 3 seconds
 * from 10 wood logs and granting 30 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_FoundationSteps : Inventory_Item
{
	public Inventory_FoundationSteps ()
	{
		this.ItemID = 83;
		this.ItemName = "Foundation steps";
		this.PluralName = "Foundation steps";
		this.ItemDescription = "A set of steps for foundations";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/foundationSteps",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 30;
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

		// The single recipe entry is a wood log item whose ItemAmount of 10 is the count.
		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 10;
		this.ItemsNeededToCraft.Add (wl);

		// This is the same 0.5 fire time that the other deployables here use.
		this.fireTime = 0.5f;
	}
}
