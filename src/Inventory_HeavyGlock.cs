/*
 * Defines the Heavy glock gun item, ID 187: a pistol-type, ranged, wearable weapon with a 9-round
 * clip, 18 damage and a zoom of 50. It is crafted from 10 steel ingots and 1 wood log in the
 * Weaponry tab.
 */
using UnityEngine;

public class Inventory_HeavyGlock : Inventory_Item {

	// Use this for initialization
	public Inventory_HeavyGlock () {
	    //Set up item info

        this.ItemID = 187;
        this.ItemName = "Heavy glock";
        this.PluralName = "Heavy glock";
        this.ItemDescription = "High powered pistol.";
        this.ItemMainUsageButton = string.Empty;
        this.ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/heavyGlock", typeof(Texture2D)) ;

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

        this.InventoryItemGunTypeObject = InventoryItemGunType.Pistol;

        // The clip starts full; a full clip of 9 at 18 each totals 162 damage.
        this.MaxAmmoPerClip = 9;
        this.CurrentAmmoInClip = 9;
        this.GunRangeZoom = 50f;

        // fireTime is 0.25, the shortest of the two single-shot guns here, against the sniper's
        // 1.0.
        fireTime = 0.25f;
        this.DamageAmount = 18;

        this.InventoryItemTypeObject = InventoryItemType.Gun;

        // Only the red dot and holographic scopes are listed.
        this.ScopesAllowed.Add("Red dot scope");
        this.ScopesAllowed.Add("Holographic scope");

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
