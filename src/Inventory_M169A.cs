/*
 * Defines the M169A gun item, ID 184: an AKG-type, ranged, wearable weapon with a 30-round clip,
 * 20 damage and a zoom of 35. It is crafted from 10 steel ingots and 1 wood log in the Weaponry
 * tab.
 */
using UnityEngine;

public class Inventory_M169A : Inventory_Item {

	// Use this for initialization
	public Inventory_M169A () {
	    //Set up item info

        this.ItemID = 184;
        this.ItemName = "M169A";
        this.PluralName = "M169A";
        this.ItemDescription = "High powered assault rifle.";
        this.ItemMainUsageButton = string.Empty;
        this.ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/M169A", typeof(Texture2D)) ;

        this.ItemIsStackable = false;
        this.ItemAmount = 1;

        this.ExperienceGainAmount = 48;

        //Set up item buff/combat stats
        this.ItemConsumable = false;

        this.ItemDegradable = false;
        this.ItemMaxHealth = 0;
        this.CurrentHealth = 0;

        this.ItemWearable = true;
        this.ItemWornOn = string.Empty;

        this.InventoryItemGunTypeObject = InventoryItemGunType.AKG;

        this.ScopesAllowed.Add("Red dot scope");
        this.ScopesAllowed.Add("Holographic scope");
        this.ScopesAllowed.Add("4x scope");

        // The clip starts full; a full clip of 30 at 20 each totals 600 damage, the most of the
        // three guns here.
        this.MaxAmmoPerClip = 30;
        this.CurrentAmmoInClip = 30;
        this.GunRangeZoom = 35f;

        // fireTime is 0.2, the lowest of the three guns here.
        fireTime = 0.2f;
        this.DamageAmount = 20;

        this.InventoryItemTypeObject = InventoryItemType.Gun;

        // Uses the ShootPistol animation state, the same one as the Heavy glock.
        this.WeaponAnimationState = "ShootPistol";
        this.WeaponSecondaryAnimationState = string.Empty;

        secondaryFireTime = 1.0f;
        animParam = 1.0f;

        this.ItemCraftable = true;
        this.CraftingTabType = "Weaponry";

        Inventory_SteelIngot itemNeeded = new Inventory_SteelIngot();
        itemNeeded.ItemAmount = 10;

        this.ItemsNeededToCraft.Add(itemNeeded);

        Inventory_WoodLogs itemNeeded1 = new Inventory_WoodLogs();
        itemNeeded1.ItemAmount = 1;

        this.ItemsNeededToCraft.Add(itemNeeded1);

        // Usable against objects tagged enemy, OtherPlayer or PlayerHead.
        this.TagsUsableWith.Add("enemy");
        this.TagsUsableWith.Add("OtherPlayer");
        this.TagsUsableWith.Add("PlayerHead");

        this.InventoryItemRangeType = InventoryRangeType.Range;
        }

    /// <summary>
    /// Resets animParam to 1.0, the same value the constructor sets.
    /// </summary>
    public override void setAnimParam()
    {
        animParam = 1.0f;
    }
}
