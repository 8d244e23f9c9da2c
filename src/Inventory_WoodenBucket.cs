/*
 * Defines the empty wooden bucket, a Misc-tab item crafted from three wood logs, with no
 * durability, damage or item type of its own.
 */
using UnityEngine;

/// <summary>
/// Empty bucket. Inventory_WoodenBucketWater names this type as its ItemAfterUsedUp item.
/// </summary>
public class Inventory_WoodenBucket : Inventory_Item
{

    /// <summary>
    /// The water bucket builds one of these inside its own constructor, so this constructor and its
    /// log recipe run every time a water bucket is created.
    /// </summary>
    public Inventory_WoodenBucket()
    {
        ItemID = 42;
        ItemName = "Wooden bucket";
        PluralName = "Wooden buckets";
        ItemDescription = "Good for carrying liquids.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Tools/woodenBucket", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        ExperienceGainAmount = 10;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemDegradableSecsPerDamage = 0;
        DamageAmount = 0;
        ItemWearable = false;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.None;
        WeaponAnimationState = string.Empty;
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;
        ItemCraftable = true;
        CraftTimePer = 5f;
        CraftingTabType = "Misc";
        // The recipe holds a single entry: a wood logs instance whose ItemAmount of 3 is the count
        // needed.
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 3;
        ItemsNeededToCraft.Add(woodlogs);
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
