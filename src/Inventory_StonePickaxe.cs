/*
 * Defines the stone pickaxe tool item. It has 3000 durability, 5 damage, a 2-second fire time, a
 * stamina cost of 15 and the same usable tags as the steel pickaxe. Its Tools-tab recipe needs
 * three stones and two wood logs.
 */
using UnityEngine;

public class Inventory_StonePickaxe : Inventory_Item
{

    public Inventory_StonePickaxe()
    {
        ItemID = 10;
        ItemName = "Stone Pickaxe";
        PluralName = "Stone Pickaxes";
        ItemDescription = "Hand made stone pickaxe.";
        ItemMainUsageButton = string.Empty;
        // If the resource is missing or is not a Texture2D, the as cast leaves ItemTexture null
        // rather than throwing.
        ItemTexture = Resources.Load("Images/Equippables/Tools/stonePickaxe", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false; ItemAmount = 1;
        ExperienceGainAmount = 35;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 3000;
        CurrentHealth = 3000;
        DamageAmount = 5;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        fireStaminaCost = 15;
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
        // Each ingredient is a new instance whose ItemAmount is replaced by the needed quantity.
        Inventory_Stone stone = new Inventory_Stone();
        stone.ItemAmount = 3;
        Inventory_WoodLogs woodlogs = new Inventory_WoodLogs();
        woodlogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(stone);
        ItemsNeededToCraft.Add(woodlogs);
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
