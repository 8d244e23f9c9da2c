/*
 * Defines the steel hatchet item by filling inherited Inventory_Item fields in its constructor.
 * These cover durability, combat and animation values, the tags it can be used on, and a Tools-tab
 * crafting recipe of one steel hatchet head and two wood logs. Every new instance starts at full
 * durability, 13000 of 13000.
 */
using UnityEngine;

public class Inventory_SteelHatchet : Inventory_Item
{

    public Inventory_SteelHatchet()
    {
        ItemID = 63;
        ItemName = "Steel Hatchet";
        PluralName = "Steel Hatchets";
        ItemDescription = "Stronger and gets the job done.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/ironHatchet", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 13000;
        CurrentHealth = 13000;
        fireStaminaCost = -5;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.Tool;
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        // Each recipe entry is a fresh item instance whose ItemAmount is overwritten with the
        // quantity needed. The inherited lists must already exist, or Add would throw.
        Inventory_SteelHatchetHead steelhatchethead = new Inventory_SteelHatchetHead();
        steelhatchethead.ItemAmount = 1;
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(steelhatchethead);
        ItemsNeededToCraft.Add(woodlogs);

        WeaponAnimationState = "AttackingSword";
        WeaponSecondaryAnimationState = "Kicking";
        fireTime = 1f;
        secondaryFireTime = 1f;
        DamageAmount = 20;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("cactus");
        TagsUsableWith.Add("tree");
        TagsUsableWith.Add("BuildingFoundation");
        TagsUsableWith.Add("BuildingWood");
        TagsUsableWith.Add("Interactive");
        TagsUsableWith.Add("OtherPlayer");
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
