/*
 * Sets up the AKG gun item by filling inherited Inventory_Item fields in its constructor: identity
 * and texture, gun stats, allowed scopes, animation, a crafting recipe and the tags it can be used
 * against. setAnimParam restores the fixed animParam of 1.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_AKG : Inventory_Item
{
	public Inventory_AKG ()
	{
		this.ItemID = 174;
		this.ItemName = "AKG";
		this.PluralName = "AKG";
		this.ItemDescription = "High powered assault rifle";
		this.ItemMainUsageButton = string.Empty;
		// If no Texture2D exists at this Resources path, Resources.Load returns null and
		// ItemTexture stays null.
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Equippables/Guns/akg",typeof(Texture2D));
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ExperienceGainAmount = 48;
		this.ItemConsumable = false;
		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = true;
		this.ItemWornOn = string.Empty;

		// Gun info
		this.InventoryItemGunTypeObject = InventoryItemGunType.AKG;
		this.MaxAmmoPerClip = 30;
		// The clip starts full, at 30 of 30 rounds.
		this.CurrentAmmoInClip = 30;
		this.GunRangeZoom = 40.0f;
		this.fireTime = 0.2f;
		this.DamageAmount = 20;

		this.InventoryItemTypeObject = InventoryItemType.Gun;
		this.ScopesAllowed.Add("Red dot scope");
		this.ScopesAllowed.Add("Holographic scope");
		this.ScopesAllowed.Add("4x scope");

		this.WeaponAnimationState = "ShootPistol";
		this.WeaponSecondaryAnimationState = string.Empty;
		this.secondaryFireTime = 1.0f;
		this.animParam = 1;

		this.ItemCraftable = true;
		this.CraftTimePer = 10.0f;
		this.CraftingTabType = "Weaponry";

		// Each recipe entry is its own ingredient item, and its ItemAmount holds the count: 10
		// steel ingots, then 1 wood log.
		Inventory_SteelIngot steelIngot = new Inventory_SteelIngot();
		steelIngot.ItemAmount = 10;
		this.ItemsNeededToCraft.Add(steelIngot);

		Inventory_WoodLogs wl = new Inventory_WoodLogs ();

		wl.ItemAmount = 1;

		this.ItemsNeededToCraft.Add (wl);

		this.TagsUsableWith.Add ("enemy");
		this.TagsUsableWith.Add ("OtherPlayer");
		this.TagsUsableWith.Add ("PlayerHead");

		this.InventoryItemRangeType = InventoryRangeType.Range;
	}

	public override void setAnimParam()
	{
		// This is the same value the constructor sets, so every call leaves animParam at 1.
		this.animParam = 1;
	}
}
