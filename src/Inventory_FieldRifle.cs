/*
 * Sets up the hunting rifle entirely in its constructor by overwriting fields inherited from
 * Inventory_Item. It gets its ID, name and texture, a full seven-round clip, one second between
 * shots and 40 damage. It also gets three allowed scopes, a crafting recipe and the tags in
 * TagsUsableWith. setAnimParam only restores animParam to the 1.0 already set in the constructor.
 */
using UnityEngine;

public class Inventory_FieldRifle : Inventory_Item {
	public Inventory_FieldRifle() {
		ItemID = 169;
		ItemName = "Hunting rifle";
		PluralName = "Hunting rifle";
		ItemDescription = "Traditional rifle.";

		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/FieldRifle", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		ExperienceGainAmount = 48;
		ItemConsumable = false;
		ItemDegradable = false;

		ItemMaxHealth = 0;
		CurrentHealth = 0;
		
		ItemWearable = true;
		ItemWornOn = string.Empty;
		
		InventoryItemGunTypeObject = InventoryItemGunType.Rifle;
		// Both clip values start at 7, so a newly built rifle is fully loaded.
		MaxAmmoPerClip = 7;
		CurrentAmmoInClip = 7;
		GunRangeZoom = 40;
		fireTime = 1f;

		// Damage thrown amount
		DamageAmount = 40;
		
		InventoryItemTypeObject = InventoryItemType.Gun;

		ScopesAllowed.Add("Red dot scope");
		ScopesAllowed.Add("Holographic scope");
		ScopesAllowed.Add("4x scope");

		WeaponAnimationState = "ShootRifle";
		WeaponSecondaryAnimationState = string.Empty;
		secondaryFireTime = 1;
		animParam = 1.0f;
		
		// Is craftable
		ItemCraftable = true;
		CraftTimePer = 10;
		CraftingTabType = "Weaponry";
		
		// Add the required items
		Inventory_SteelIngot theSteelIngot = new Inventory_SteelIngot();
		theSteelIngot.ItemAmount = 10;
		ItemsNeededToCraft.Add(theSteelIngot);
		
		Inventory_WoodLogs theWood = new Inventory_WoodLogs();
		theWood.ItemAmount = 1;
		ItemsNeededToCraft.Add(theWood);

		TagsUsableWith.Add("enemy");
		TagsUsableWith.Add("OtherPlayer");
		TagsUsableWith.Add("PlayerHead");
		
		InventoryItemRangeType = InventoryRangeType.Range;
	}
	
	public override void setAnimParam () {
		animParam = 1.0f;
	}

} //END of class
