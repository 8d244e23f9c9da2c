/*
 * Sets up the Uzi in its constructor by overwriting inherited Inventory_Item fields. It gets a
 * full 25-round clip, 0.01 seconds between shots, 10 damage and the red dot and holographic
 * scopes. It shares the steel-and-wood recipe and usable tags of the other guns. setAnimParam
 * reapplies the constructor's animParam of 1.0.
 */
using UnityEngine;

public class Inventory_Uzi : Inventory_Item {
	public Inventory_Uzi() {
		ItemID = 172;
		ItemName = "Uzi";
		PluralName = "Uzi";
		ItemDescription = "Rapid firing uzi.";
		
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/uzi", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		ExperienceGainAmount = 48;
		ItemConsumable = false;
		ItemDegradable = false;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		
		ItemWearable = true;
		ItemWornOn = string.Empty;
		
		InventoryItemGunTypeObject = InventoryItemGunType.Uzi;
		MaxAmmoPerClip = 25;
		CurrentAmmoInClip = 25;
		GunRangeZoom = 50;
		// The shortest interval of the guns here; at 0.01 per shot the 25 rounds span about a
		// quarter of a second.
		fireTime = 0.01f;
		
		// Damage thrown amount
		DamageAmount = 10;
		
		InventoryItemTypeObject = InventoryItemType.Gun;
		
		ScopesAllowed.Add("Red dot scope");
		ScopesAllowed.Add("Holographic scope");

		// Shares the "ShootPistol" animation state with the pistol and the UMP.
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
