/*
 * Sets up the "UMP Sub" gun in its constructor by overwriting inherited Inventory_Item fields. It
 * gets a full 30-round clip, 0.1 seconds between shots, 15 damage and all three scopes. It shares
 * the steel-and-wood recipe and usable tags of the other guns. setAnimParam reapplies the
 * constructor's animParam of 1.0.
 */
using UnityEngine;

public class Inventory_UMPSub : Inventory_Item {

	public Inventory_UMPSub () {
		ItemID = 173;
		ItemName = "UMP Sub";
		PluralName = "UMP Sub";
		ItemDescription = "High fire rate, sub UMP.";
		
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/umpSub", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		ExperienceGainAmount = 48;
		ItemConsumable = false;
		ItemDegradable = false;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		
		ItemWearable = true;
		ItemWornOn = string.Empty;
		
		InventoryItemGunTypeObject = InventoryItemGunType.UMP;
		
		ScopesAllowed.Add("Red dot scope");
		ScopesAllowed.Add("Holographic scope");
		ScopesAllowed.Add("4x scope");
		
		MaxAmmoPerClip = 30;
		CurrentAmmoInClip = 30;
		GunRangeZoom = 40;
		// With 0.1 between shots, the 30 rounds span about 30 × 0.1 = 3 seconds of continuous
		// fire.
		fireTime = 0.1f;
		
		// Damage thrown amount
		DamageAmount = 15;
		
		InventoryItemTypeObject = InventoryItemType.Gun;
		
		// Reuses the pistol's "ShootPistol" animation state rather than a state of its own.
		WeaponAnimationState = "ShootPistol";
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
