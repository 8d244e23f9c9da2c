/*
 * Defines the stone hammer, a Tools-tab item crafted from three stones and two wood logs, with
 * 3000 durability and 5 damage.
 */
using UnityEngine;

public class Inventory_StoneHammer : Inventory_Item
{

    public Inventory_StoneHammer()
    {
        ItemID = 32;
        // Anvil_Smith accepts this item by comparing against the exact string "Stone hammer", so
        // renaming it here stops it working on anvils.
        ItemName = "Stone hammer";
        PluralName = "Stone hammers";
        ItemDescription = "A tool used on anvils.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/stoneHammer", typeof(Texture2D)) as Texture2D;
        ExperienceGainAmount = 35;
        ItemIsStackable = false; ItemAmount = 1;
        fireStaminaCost = -15;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 3000;
        CurrentHealth = 3000;
        DamageAmount = 5;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.Tool;
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        // Two statements share this line: animParam is set, and the first usable tag, enemy, is
        // added.
        animParam = 1f; TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        // The stone instance's ItemAmount of 3 is the quantity the recipe requires.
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
