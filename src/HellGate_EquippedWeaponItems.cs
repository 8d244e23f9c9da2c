using UnityEngine;
using System.Collections.Generic;
using System;

//Use this for Equipped Items 

public class Inventory_Club : Inventory_Item
{
    /// <summary>
    /// Unlike the other equippables in this file, the club has no recipe and zero durability
    /// values.
    /// </summary>
    public Inventory_Club()

    {
        ItemID = 82;
        ItemName = "Club";
        PluralName = "Clubs";
        ItemDescription = "A simple club.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Weapons/WoodenClub", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        DamageAmount = 25;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        // Weapons in this file also use the Tool type; none sets a separate weapon type.
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = String.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        // Stamina costs in this file are written as negative amounts: -25 for the club, -10 for
        // iron tools and -5 for the steel hammer.
        fireStaminaCost = -25;
        animParam = 1f;
        // These strings must match the target's tag exactly, including case: "OtherPlayer" and
        // "BuildingWood" are capitalised, "enemy" and "tree" are not.
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("tree");
        TagsUsableWith.Add("rock");
    }

    /// <summary>
    /// Resets animParam to the same 1 the constructor sets. Each override in this file mirrors its
    /// constructor value, so change both together.
    /// </summary>
    public override void setAnimParam()
    {
        animParam = 1f;
    }
}

public class Inventory_EmptyWaterskin : Inventory_Item
{
    public Inventory_EmptyWaterskin()

    {
        ItemID = 130;
        ItemName = "Empty waterskin";
        PluralName = "Empty waterskin";
        ItemDescription = "Good for carrying liquids.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Tools/waterskin", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        CurrentHealth = 0;
        ItemAfterUsedUp = null;
        ItemConsumable = false;
        HungerHealAmount = 0;
        ItemDegradable = false;
        ItemMaxHealth = 5;
        ItemDegradableSecsPerDamage = 0;
        DamageAmount = 0;
        ItemWearable = false; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 5f;
        CraftingTabType = "Misc";
        ExperienceGainAmount = 15;
        //List Items needed to craft.
        Inventory_AnimalHide itemAnimalHide = new Inventory_AnimalHide();
        // Three animal hides per waterskin.
        itemAnimalHide.ItemAmount = 3;
        ItemsNeededToCraft.Add(itemAnimalHide);

        // Gets the same animation defaults as the tools even though ItemWearable is false.
        WeaponAnimationState = String.Empty;
        WeaponSecondaryAnimationState = String.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;

    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }

}

public class Inventory_IronHammer : Inventory_Item
{
    public Inventory_IronHammer()

    {
        ItemID = 31;
        ItemName = "Iron hammer";
        PluralName = "Iron hammers";
        ItemDescription = "A tool used on anvils.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/ironHammer", typeof(Texture2D)) as Texture2D;
        ExperienceGainAmount = 60;
        ItemIsStackable = false;
        ItemAmount = 1;
        ItemConsumable = false;
        fireStaminaCost = -10;
        ItemDegradable = true;
        ItemMaxHealth = 8000;
        // A new tool starts at full durability, so CurrentHealth matches ItemMaxHealth (8000 for
        // iron tools, 13000 for the steel hammer).
        CurrentHealth = 8000;
        DamageAmount = 10;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = String.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        //List Items needed to craft.
        Inventory_IronHammerHead itemIronHammerHead = new Inventory_IronHammerHead();
        itemIronHammerHead.ItemAmount = 1;
        Inventory_WoodLogs itemWoodLogs = new Inventory_WoodLogs();
        itemWoodLogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemIronHammerHead);
        ItemsNeededToCraft.Add(itemWoodLogs);
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }

}

public class Inventory_IronHatchet : Inventory_Item
{
    public Inventory_IronHatchet()

    {
        ItemID = 5;
        ItemName = "Iron Hatchet";
        PluralName = "Iron Hatchets";
        ItemDescription = "Strong and gets the job done.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/ironHatchet", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 60;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 8000;
        CurrentHealth = 8000;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        //List Items needed to craft.
        Inventory_IronHatchetHead itemIronHatchetHead = new Inventory_IronHatchetHead();
        itemIronHatchetHead.ItemAmount = 1;
        Inventory_WoodLogs itemWoodLogs = new Inventory_WoodLogs();
        itemWoodLogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemIronHatchetHead);
        ItemsNeededToCraft.Add(itemWoodLogs);

        // The hatchet swings with the sword animation while the other tools here use
        // "AttackingPickaxe". It is also the only item here with a secondary animation state.
        WeaponAnimationState = "AttackingSword";
        WeaponSecondaryAnimationState = "Kicking";
        fireTime = 1f;
        secondaryFireTime = 1f;
        fireStaminaCost = -10;
        DamageAmount = 10;
        animParam = 1f;
        // The widest set of usable tags in this file, covering trees, cacti, building pieces and
        // interactive objects as well as enemies and players.
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("tree");
        TagsUsableWith.Add("cactus");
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

public class Inventory_IronMachete : Inventory_Item
{
    public Inventory_IronMachete()

    {
        ItemID = 67;
        ItemName = "Iron machete";
        PluralName = "Iron machetes";
        ItemDescription = "Strong, hand made machete.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Weapons/ironMachete", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 60;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 8000;
        CurrentHealth = 8000;
        DamageAmount = 20;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = String.Empty;
        // Half the fireTime of the other tools in this file.
        fireTime = 0.5f;
        secondaryFireTime = 1f;
        fireStaminaCost = -10;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Weaponry";
        //List Items needed to craft.
        Inventory_IronMacheteBlade itemIronMacheteBlade = new Inventory_IronMacheteBlade();
        itemIronMacheteBlade.ItemAmount = 1;
        Inventory_AnimalHide itemAnimalHide = new Inventory_AnimalHide();
        itemAnimalHide.ItemAmount = 1;
        ItemsNeededToCraft.Add(itemIronMacheteBlade);
        ItemsNeededToCraft.Add(itemAnimalHide);
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }
}

public class Inventory_IronPickaxe : Inventory_Item
{
    public Inventory_IronPickaxe()

    {
        ItemID = 23;
        ItemName = "Iron pickaxe";
        PluralName = "Iron pickaxes";
        ItemDescription = "Strong, hand made pickaxe.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/ironPickaxe", typeof(Texture2D)) as Texture2D;
        ExperienceGainAmount = 60;
        ItemIsStackable = false;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 8000;
        CurrentHealth = 8000;
        DamageAmount = 10;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = String.Empty;
        // The longest fireTime in this file, twice that of the hammers and hatchet.
        fireTime = 2f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("rock");
        TagsUsableWith.Add("BuildingFoundation");
        TagsUsableWith.Add("BuildingWood");
        TagsUsableWith.Add("Interactive");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        //List Items needed to craft.
        Inventory_IronPickaxeHead itemIronPickaxeHead = new Inventory_IronPickaxeHead();
        itemIronPickaxeHead.ItemAmount = 1;
        Inventory_WoodLogs itemWoodLogs = new Inventory_WoodLogs();
        itemWoodLogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemIronPickaxeHead);
        ItemsNeededToCraft.Add(itemWoodLogs);

        fireStaminaCost = -10;
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }

}

public class Inventory_SteelHammer : Inventory_Item
{
    public Inventory_SteelHammer()

    {
        ItemID = 60;
        ItemName = "Steel hammer";
        PluralName = "Steel hammers";
        ItemDescription = "A tool used on anvils.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Tools/steelHammer", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        fireStaminaCost = -5;
        ItemDegradable = true;
        // Steel outlasts iron: 13000 durability against 8000, with double the iron hammer's damage
        // (20 against 10).
        ItemMaxHealth = 13000;
        CurrentHealth = 13000;
        DamageAmount = 20;
        ItemWearable = true; //Wearble refers to whether it can be equiped.
        ItemWornOn = String.Empty; //Place equipped e.g. main_weapon or torch
        InventoryItemTypeObject = InventoryItemType.Tool;//Specifies that tool
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = String.Empty;
        fireTime = 1f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Tools";
        //List Items needed to craft.
        Inventory_SteelHammerHead itemSteelHammerHead = new Inventory_SteelHammerHead();
        itemSteelHammerHead.ItemAmount = 1;
        Inventory_WoodLogs itemWoodLogs = new Inventory_WoodLogs();
        itemWoodLogs.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemSteelHammerHead);
        ItemsNeededToCraft.Add(itemWoodLogs);
    }

    public override void setAnimParam()
    {
        animParam = 1f;
    }

}
