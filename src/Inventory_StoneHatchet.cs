/*
 * Defines the stone hatchet, the 3000-durability Tools-tab counterpart of the steel hatchet. It is
 * crafted from three stones and two wood logs and is usable on trees, cacti, buildings,
 * Interactive objects, enemies and other players.
 */
using UnityEngine;

public class Inventory_StoneHatchet : Inventory_Item
{

    public Inventory_StoneHatchet()
    {
        ItemID = 3;
        ItemName = "Stone Hatchet";
        PluralName = "Stone Hatchets";
        ItemDescription = "Gets the job done.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/StoneHatchet", typeof(Texture2D)) as Texture2D;
        ExperienceGainAmount = 35;
        ItemIsStackable = false; ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 3000;
        CurrentHealth = 3000;
        fireStaminaCost = -15;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.Tool;
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        // Recipe entries are new item instances that carry the required count in ItemAmount: 3
        // stones and 2 logs.
        Inventory_Stone stone = new Inventory_Stone();
        stone.ItemAmount = 3;
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(stone);
        ItemsNeededToCraft.Add(woodlogs);

        WeaponAnimationState = "AttackingSword";
        WeaponSecondaryAnimationState = "Kicking";
        fireTime = 1f;
        secondaryFireTime = 1f;
        DamageAmount = 5;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("tree");
        TagsUsableWith.Add("cactus");
        TagsUsableWith.Add("BuildingFoundation");
        TagsUsableWith.Add("BuildingWood");
        TagsUsableWith.Add("Interactive");
        TagsUsableWith.Add("OtherPlayer");
        // Of the two hatchets here, only this one sets the loot tool type, here to Sharp.
        InventoryItemLootToolType = InventoryLootToolType.Sharp;
    }

    /// <summary>
    /// Restores animParam to 1, the constructor's value.
    /// </summary>
    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
