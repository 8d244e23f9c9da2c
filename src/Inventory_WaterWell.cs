/*
 * Defines the water well as a non-stackable, takeable deployable crafted in 10 seconds from four
 * ingredients, granting 60 experience. All four ingredient items are built and given their counts
 * first, and then they are added to the recipe together.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_WaterWell : Inventory_Item
{
	public Inventory_WaterWell ()
	{
		this.ItemID = 167;
		this.ItemName = "Water well";
		this.PluralName = "Water well";
		this.ItemDescription = "Used for collecting water.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/waterWell",typeof(Texture2D));
		this.ExperienceGainAmount = 60;
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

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

		// The counts are 50 stones, 10 wood logs, 10 iron ingots and 10 wooden buckets.
		Inventory_Stone st = new Inventory_Stone();

		st.ItemAmount = 50;

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 10;

		Inventory_IronIngot ironIngot = new Inventory_IronIngot();

		ironIngot.ItemAmount = 10;

		Inventory_WoodenBucket bucket = new Inventory_WoodenBucket ();
		bucket.ItemAmount = 10;

		// The order of these calls fixes the recipe list order: stone, logs, iron, then bucket.
		this.ItemsNeededToCraft.Add (st);
		this.ItemsNeededToCraft.Add (wl);
		this.ItemsNeededToCraft.Add (ironIngot);
		this.ItemsNeededToCraft.Add (bucket);

		this.isTakeable = true;
		this.fireTime = 0.5f;
	}
}
