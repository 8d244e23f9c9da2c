/*
 * Defines the Heavy sniper gun item, ID 186: a rifle-type, ranged, wearable weapon with a 7-round
 * clip, 60 damage and a zoom of 40. It is crafted from 10 steel ingots and 1 wood log in the
 * Weaponry tab.
 */
using UnityEngine;

public class Inventory_HeavySniper : Inventory_Item {

	// Use this for initialization
	public Inventory_HeavySniper () {
	    //Set up item info

        this.ItemID = 186;
        this.ItemName = "Heavy sniper";
        this.PluralName = "Heavy sniper";
        this.ItemDescription = "Powerful sniper rifle.";
        this.ItemMainUsageButton = string.Empty;
        this.ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/heavySniper", typeof(Texture2D)) ;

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

        this.InventoryItemGunTypeObject = InventoryItemGunType.Rifle;

        // The clip starts full; a full clip of 7 at 60 each totals 420 damage.
        this.MaxAmmoPerClip = 7;
        this.CurrentAmmoInClip = 7;
        this.GunRangeZoom = 40f;

        // fireTime is 1.0, four times the Heavy glock's 0.25.
        fireTime = 1.0f;
        this.DamageAmount = 60;

        this.InventoryItemTypeObject = InventoryItemType.Gun;

        this.ScopesAllowed.Add("Red dot scope");
        this.ScopesAllowed.Add("Holographic scope");
        // Adds the 4x scope to the two scopes the Heavy glock also allows.
        this.ScopesAllowed.Add("4x scope");

        this.WeaponAnimationState = "ShootRifle";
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
