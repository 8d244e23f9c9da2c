/*
 * Defines the forge as a non-stackable deployable crafted in 10 seconds from 3 coal and 5 stones,
 * granting 60 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Forge : Inventory_Item
{
	public Inventory_Forge ()
	{
		this.ItemID = 25;
		this.ItemName = "Forge";
		this.PluralName = "Forges";
		this.ItemDescription = "Used for smelting metals.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/forge",typeof(Texture2D));
		this.ExperienceGainAmount = 60;
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ItemConsumable = true;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		this.CraftTimePer = 10.0f;

		this.CraftingTabType = "Miscellaneous";

		// Coal is added before stone, so the recipe list holds them in that order, each with its
		// count in ItemAmount.
		Inventory_Coal cl = new Inventory_Coal();

		cl.ItemAmount = 3;
		this.ItemsNeededToCraft.Add(cl);

		Inventory_Stone st = new Inventory_Stone();

		st.ItemAmount = 5;
		this.ItemsNeededToCraft.Add(st);

		// isTakeable is true here, while the firepit in this document sets it to false and is
		// destroyed instead.
		this.isTakeable = true;
		this.fireTime = 0.5f;
	}
}
