/*
 * Sets up the pistol in its constructor by overwriting inherited Inventory_Item fields. It gets a
 * full seven-round clip, 0.25 seconds between shots, 10 damage and only the red dot and
 * holographic scopes. It shares the steel-and-wood recipe and usable tags of the other guns.
 * setAnimParam just reapplies the constructor's animParam of 1.0.
 */
using UnityEngine;

public class Inventory_Pistol : Inventory_Item {
	public Inventory_Pistol() {
		ItemID = 171;
		ItemName = "Pistol";
		PluralName = "Pistol";
		ItemDescription = "Traditional 9mm pistol.";
		
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/pistol", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		ExperienceGainAmount = 48;
		ItemConsumable = false;
		ItemDegradable = false;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		
		ItemWearable = true;
		ItemWornOn = string.Empty;
		
		InventoryItemGunTypeObject = InventoryItemGunType.Pistol;
		MaxAmmoPerClip = 7;
		CurrentAmmoInClip = 7;
		GunRangeZoom = 50;
		// A quarter of the hunting rifle's one-second fireTime.
		fireTime = 0.25f;
		
		// Damage thrown amount
		DamageAmount = 10;
		
		InventoryItemTypeObject = InventoryItemType.Gun;
		
		// Unlike the hunting rifle and UMP, no "4x scope" entry is added, so that scope name is
		// absent from this gun's list.
		ScopesAllowed.Add("Red dot scope");
		ScopesAllowed.Add("Holographic scope");
		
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
