/*
 * Defines the full water bucket as a non-craftable ConsumableDrink with 5 of 5 health and a hunger
 * heal of 20. It names a new Inventory_WoodenBucket as its ItemAfterUsedUp item.
 */
using UnityEngine;

public class Inventory_WoodenBucketWater : Inventory_Item
{

    public Inventory_WoodenBucketWater()
    {
        ItemID = 43;
        ItemName = "Wooden bucket of water";
        PluralName = "Wooden buckets of water";
        ItemDescription = "Good for carrying liquids.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Tools/woodenBucketWater", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        CurrentHealth = 5;
        // A non-null ItemAfterUsedUp would make Forge_Smelt keep the item in its slot, but its
        // ConsumableDrink type already fails the forge's Smeltable check.
        ItemAfterUsedUp = new Inventory_WoodenBucket();
        ItemConsumable = true;
        HungerHealAmount = 20;
        ItemDegradable = false;
        ItemMaxHealth = 5;
        ItemDegradableSecsPerDamage = 0;
        ItemWearable = false;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.ConsumableDrink;
        WeaponAnimationState = string.Empty;
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;
        ItemCraftable = false;

    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
