/*
 * Defines the torch, a Misc-tab tool crafted from three coal and one wood log, usable only against
 * the enemy tag and marked takeable.
 */
using UnityEngine;

public class Inventory_Torch : Inventory_Item
{

    public Inventory_Torch()
    {
        ItemID = 38;
        ItemName = "Torch";
        PluralName = "Torches";
        ItemDescription = "See in the dark.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/torch", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        ExperienceGainAmount = 40;
        ItemConsumable = false;
        ItemDegradable = true;
        // The torch starts at 5000 of 5000 durability. Unlike the other Tool-type items here, it
        // also sets ItemDegradableSecsPerDamage, to 3.
        ItemMaxHealth = 5000;
        CurrentHealth = 5000;
        ItemDegradableSecsPerDamage = 3;
        DamageAmount = 2;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.Tool;
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        ItemCraftable = true;
        // The integer literal 5 converts implicitly to the same value as 5f.
        CraftTimePer = 5;
        CraftingTabType = "Misc";
        Inventory_Coal coal = new Inventory_Coal();
        coal.ItemAmount = 3;
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 1;
        ItemsNeededToCraft.Add(coal);
        ItemsNeededToCraft.Add(woodlogs);
        // Among the items here, only this constructor sets isTakeable.
        isTakeable = true;
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
