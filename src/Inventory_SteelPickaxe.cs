/*
 * Defines the steel pickaxe tool item in its constructor. It has full 13000 durability, 20 damage
 * and a 2-second fire time, and is usable on the rock, building, Interactive, enemy and
 * OtherPlayer tags. Its Tools-tab recipe needs one steel pickaxe head and two wood logs.
 */
using UnityEngine;

public class Inventory_SteelPickaxe : Inventory_Item
{

    public Inventory_SteelPickaxe()
    {
        ItemID = 64;
        ItemName = "Steel pickaxe";
        PluralName = "Steel pickaxes";
        ItemDescription = "Stronger, hand made pickaxe.";
        ItemMainUsageButton = string.Empty;
        // Resources.Load with the as cast leaves ItemTexture null if the asset is missing or is
        // not a Texture2D.
        ItemTexture = Resources.Load("Images/Equippables/Tools/ironPickaxe", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 13000;
        CurrentHealth = 13000;
        DamageAmount = 20;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        fireStaminaCost = 5;
        InventoryItemTypeObject = InventoryItemType.Tool;
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 2f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("rock");
        TagsUsableWith.Add("BuildingFoundation");
        TagsUsableWith.Add("BuildingWood");
        TagsUsableWith.Add("Interactive");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        Inventory_SteelPickaxeHead steelpickaxehead = new Inventory_SteelPickaxeHead();
        steelpickaxehead.ItemAmount = 1;
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(steelpickaxehead);
        ItemsNeededToCraft.Add(woodlogs);
    }

    /// <summary>
    /// Always restores animParam to 1, matching the constructor.
    /// </summary>
    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
