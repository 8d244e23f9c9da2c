/*
 * Holds every property an inventory item can have as public fields with defaults, plus the nested
 * enums that classify items. Each item type is a subclass whose constructor overwrites the fields
 * it needs, as the scope and gun classes do. Amounts, uses, ammo and damage are ObscuredInt from
 * the CodeStage anti-cheat library rather than plain int, and plain int values are assigned to
 * them directly. setAnimParam is the one virtual hook; here it does nothing, leaving animParam at
 * 0 unless a subclass sets it.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Item
{

    public enum InventoryAmmoType
    {
        None,
        Arrow,
        Bullet,
    }

    /// <summary>
    /// Stays -1 until a subclass constructor assigns an ID; the subclasses here use values from 169
    /// to 183.
    /// </summary>
    public int ItemID = -1;
    public string ItemName = "ItemName";
    public string PluralName = "ItemNames"; // Gold coins, gold medals, gold coin
    public string ShortName = string.Empty; // gc, gm
    public string ItemDescription = "ItemDescription";
    public Texture2D ItemTexture;
    public bool ItemIsStackable;
    public ObscuredInt ItemAmount = 0;
    /// <summary>
    /// Defaults to 100, but every scope and gun here sets both this and CurrentHealth to 0.
    /// </summary>
    public int ItemMaxHealth = 100;
    public int CurrentHealth = 100;
    public bool ItemDegradable;
    public int ItemDegradableSecsPerDamage;
    public bool ItemConsumable;
    public int HungerHealAmount;
    public int ExperienceGainAmount;
    public float TimeToUse;
    public string ItemMainUsageButton = "ItemUseText";
    public ObscuredInt UsesLeft = 1; // For med kits
    public bool ItemWearable;
    public string ItemWornOn = string.Empty;
    public ObscuredInt DamageAmount = 5;
    public bool ItemCraftable;
    /// <summary>
    /// Each entry is a full item instance whose ItemAmount is the quantity needed, e.g. 10 steel
    /// ingots and 1 wood log for each gun here.
    /// </summary>
    public List<Inventory_Item> ItemsNeededToCraft = new List<Inventory_Item>();
    public float CraftTimePer; //Time is per item being crafted
    public int AmountCrafted = 1;
    public bool DoesDeductWhenCrafted = true;
    public string CraftingTabType;

    public List<string> TagsUsableWith = new List<string>();
    /// <summary>
    /// Holds scope ItemName strings such as "4x scope", not item objects or IDs.
    /// </summary>
    public List<string> ScopesAllowed = new List<string>();
    public string CurrentScopeAttached = string.Empty;

    /// <summary>
    /// Both default to -1 for items with no clip; each gun here sets both to the same value, so it
    /// starts full.
    /// </summary>
    public ObscuredInt CurrentAmmoInClip = -1;
    public ObscuredInt MaxAmmoPerClip = -1;
    public float GunRangeZoom = 60;

    // Cooking
    public float TimeToCook;
    public Inventory_Item ItemAfterCooked;
    public bool CanStoreItems; // Like a backpack

    public bool CanWearVestTooWithThis = true;

    public List<string> PositiveEffects = new List<string>();
    public List<string> NegativeEffects = new List<string>();

    /// <summary>
    /// These enums are nested in Inventory_Item, so subclasses name them without a prefix, e.g.
    /// InventoryItemGunType.Rifle.
    /// </summary>
    public enum InventoryItemType
    {
        None,
        Gun,
        ConsumableFood,
        ConsumableDrink,
        Tool,
        Deployable,
        Smeltable,
	Bow,
	Clothing,
	FirstAid,
	Painkillers,

    }

public enum InventoryItemGunType
{
	None,
	Rifle,
	Pistol,
	Uzi,
	AKG,
	UMP

}
	
public enum InventoryRangeType
{
   Melee,
   Range

}
	
	
	
    public enum InventoryClothingType
    {
        Male,
        Female
    }

    public enum InventoryClothingSlot
    {
        None,
        Head,
        Mask,
        Torso,
        Pants,
        Shoes,
        Vest
    }

    public bool DoesHideHairWhenWorn;

    public InventoryItemType InventoryItemTypeObject;
    public InventoryItemGunType InventoryItemGunTypeObject;
    public InventoryRangeType InventoryItemRangeType;
    public InventoryClothingType InventoryClothingItemType;
    public InventoryClothingSlot InventoryClothingItemSlot;

    public enum InventoryLootToolType
    {
        None,
        Sharp,
        Saw,
        Knife,
        Shovel,
        FishingRod
    }

    public InventoryLootToolType InventoryItemLootToolType;
    public InventoryAmmoType ItemAmmoType;

    public bool isCookable;
    public bool isTakeable;
    public Inventory_Item ItemAfterUsedUp;
    public bool IsDestroyableInsteadOfTaking;
    public bool IsFeedableToAnimals;

	public string WeaponAnimationState = "Idle";
	public string WeaponSecondaryAnimationState = "Idle";
	public float fireTime = 0.5f; // How long between each shot
	public float secondaryFireTime = 0.5f; // How long between each shot
	public int fireStaminaCost = -10; // Negative numbers are bad

    public float animParam;
    public virtual void setAnimParam()
    {
    }
} //END of class
