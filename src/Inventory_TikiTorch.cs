/*
 * Defines the tiki torch as a stackable deployable crafted in 10 seconds from 5 coal and 3 wood
 * logs, granting 27 experience.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_TikiTorch : Inventory_Item
{
	public Inventory_TikiTorch ()
	{
		this.ItemID = 165;
		this.ItemName = "Tiki torch";
		this.PluralName = "Tiki torches";
		this.ItemDescription = "A deployable torch.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/tikiTorch",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 27;
		this.ItemConsumable = true;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;
		this.ItemWornOn = string.Empty;

		// Both of these values are assigned again further down, so the torch finishes construction
		// as takeable and not destroyed instead of taken.
		this.IsDestroyableInsteadOfTaking = true;
		this.isTakeable = false;
		this.InventoryItemTypeObject = InventoryItemType.Deployable;
		this.ItemCraftable = true;
		this.CraftTimePer = 10.0f;

		this.CraftingTabType = "Miscellaneous";

		Inventory_Coal crl = new Inventory_Coal();

		crl.ItemAmount = 5;
		this.ItemsNeededToCraft.Add(crl);

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 3;

		this.ItemsNeededToCraft.Add (wl);

		// As the last assignments, these decide the final flags: IsDestroyableInsteadOfTaking is
		// false and isTakeable is true.
		this.IsDestroyableInsteadOfTaking = false;
		this.isTakeable = true;
		this.fireTime = 0.5f;
	}
}
