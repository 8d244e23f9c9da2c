/*
 * Defines the firepit as a non-stackable deployable crafted from 8 stones and 2 wood logs in 10
 * seconds, granting 27 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Firepit : Inventory_Item
{
	public Inventory_Firepit ()
	{
		this.ItemID = 17;
		this.ItemName = "Firepit";
		this.PluralName = "Firepits";
		this.ItemDescription = "A temporary stone pit for fire.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/firepit",typeof(Texture2D));
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 27;
		this.ItemConsumable = true;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		// The firepit is marked to be destroyed instead of taken, and isTakeable is false to
		// match.
		this.IsDestroyableInsteadOfTaking = true;
		this.isTakeable = false;
		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		this.CraftTimePer = 10.0f;

		this.CraftingTabType = "Miscellaneous";

		// Stone goes first in the recipe list, then logs, and each entry's ItemAmount carries its
		// count.
		Inventory_Stone st = new Inventory_Stone();

		st.ItemAmount = 8;
		this.ItemsNeededToCraft.Add(st);

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 2;

		this.ItemsNeededToCraft.Add (wl);

		this.fireTime = 0.5f;
	}
}
