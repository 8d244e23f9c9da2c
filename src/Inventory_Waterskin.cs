using UnityEngine;

/// <summary>
/// Unlike the other item classes here, this one is marked Serializable.
/// </summary>
[System.Serializable]
public class Inventory_Waterskin : Inventory_Item
{

    /// <summary>
    /// Full waterskin. ItemAfterUsedUp pairs it with the empty waterskin; the forge treats a non-null
    /// ItemAfterUsedUp as a reason to keep the item in its slot.
    /// </summary>
    public Inventory_Waterskin()
    {
        ItemID = 129;
        ItemName = "Waterskin";
        PluralName = "Waterskin";
        ItemDescription = "Good for carrying liquids.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Tools/waterskin", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        CurrentHealth = 15;
        ItemAfterUsedUp = new Inventory_EmptyWaterskin();
        ItemConsumable = true;
        // The drink value is held in HungerHealAmount (20), the same as the bucket of water.
        HungerHealAmount = 20;
        ItemDegradable = false;
        ItemMaxHealth = 5;
        ItemDegradableSecsPerDamage = 0;
        DamageAmount = 0;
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
