/*
 * Defines material, food and part item types, each a subclass of Inventory_Item whose constructor
 * only assigns inherited fields: an ID, singular and plural names, a description, a texture loaded
 * with Resources.Load and stacking and health settings. Cookable items add a "fire" tag, a cook
 * time and a freshly built ItemAfterCooked with its amount set to 1. Craftable items set a
 * crafting tab and time and fill ItemsNeededToCraft with new ingredient instances, whose
 * ItemAmount is the count required. Because recipes and products are built with new, constructing
 * one item also constructs those other items, each loading its own texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//Use this for For Inventory items, EG: Logs, raw meat, cooked meat etc

public class Inventory_MoltenGlass : Inventory_Item
{
    /// <summary>
    /// A plain stackable material: it has no recipe, cooking or smelting data, so it changes only
    /// the fields assigned here.
    /// </summary>
    public Inventory_MoltenGlass()

    {
        ItemID = 102;
        ItemName = "Molten glass";
        PluralName = "Molten glass";
        ItemDescription = "Used for making glass.";
        ItemMainUsageButton = String.Empty;
        // Resources.Load returns null when no asset exists at the path, and the as cast also
        // yields null for a non-texture asset, so ItemTexture can end up null.
        ItemTexture = Resources.Load("Images/Materials/moltenGlass", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        // Items that never assign ExperienceGainAmount, such as Obsidian below, keep whatever
        // value Inventory_Item gives it.
        ExperienceGainAmount = 50;
        ItemWearable = false;
    }
}


public class Inventory_Obsidian : Inventory_Item
{
    /// <summary>
    /// Stackable with no recipe, cook or smelt data and no experience amount set.
    /// </summary>
    public Inventory_Obsidian()

    {
        ItemID = 85;
        ItemName = "Obsidian";
        PluralName = "Obsidian";
        ItemDescription = "Precious crafting material.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/obsidian", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}


public class Inventory_Potassium : Inventory_Item
{
    public Inventory_Potassium()

    {
        ItemID = 49;
        ItemName = "Potassium";
        PluralName = "Potassium";
        ItemDescription = "Can be used for crafting.";
        ItemMainUsageButton = String.Empty;
        // The texture path is "salts" rather than a potassium-named file.
        ItemTexture = Resources.Load("Images/Materials/salts", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_RawBearMeat : Inventory_Item
{
    /// <summary>
    /// Cooking setup: the item is flagged cookable, tagged "fire", given a cook time and linked to
    /// the item it becomes.
    /// </summary>
    public Inventory_RawBearMeat()

    {
        ItemID = 12;
        ItemName = "Raw bear meat";
        PluralName = "Raw bear meat";
        ItemDescription = "Looks tasty but needs cooking.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Consumables/rawBearMeat", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        // isCookable, the "fire" tag and ItemAfterCooked are set together here and in every other
        // cookable item in this file.
        isCookable = true;  //Can this item be cooked?
        TagsUsableWith.Add("fire");
        // A cook time of 10 is the longest in the file; beef and boar use 6, chicken 4 and wood
        // logs 3.
        TimeToCook = 10f;
        // A new cooked item is built for every raw item constructed, so each raw instance holds
        // its own product object.
        ItemAfterCooked = new Inventory_CookedBearMeat();
        // Set after construction so the yield reads explicitly here; it is 1 in every cookable
        // item in the file.
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_RawBeef : Inventory_Item
{
    public Inventory_RawBeef()

    {
        ItemID = 56;
        ItemName = "Raw beef";
        PluralName = "Raw beef";
        ItemDescription = "A juicy beef steak.";
        ItemMainUsageButton = String.Empty;
        // Reuses the raw bear meat texture, as does raw boar meat below.
        ItemTexture = Resources.Load("Images/Consumables/rawBearMeat", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        // The only raw meat in the file that sets an experience amount.
        ExperienceGainAmount = 50;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        isCookable = true;  //Can this item be cooked?
        TagsUsableWith.Add("fire");
        TimeToCook = 6f;
        ItemAfterCooked = new Inventory_CookedBeef();
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_RawBoarMeat : Inventory_Item
{
    public Inventory_RawBoarMeat()

    {
        ItemID = 15;
        ItemName = "Raw boar meat";
        PluralName = "Raw boar meat";
        ItemDescription = "Not very filling.";
        ItemMainUsageButton = String.Empty;
        // Same bear meat texture as raw beef; only the name, description, ID and cooked product
        // differ.
        ItemTexture = Resources.Load("Images/Consumables/rawBearMeat", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        isCookable = true;  //Can this item be cooked?
        TagsUsableWith.Add("fire");
        TimeToCook = 6f;
        ItemAfterCooked = new Inventory_CookedBoarMeat();
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_RawChicken : Inventory_Item
{
    public Inventory_RawChicken()

    {
        ItemID = 55;
        ItemName = "Raw chicken";
        PluralName = "Raw chickens";
        ItemDescription = "Tasty when cooked.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Consumables/rawChicken", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        isCookable = true;  //Can this item be cooked?
        TagsUsableWith.Add("fire");
        TimeToCook = 4f;
        ItemAfterCooked = new Inventory_CookedChicken();
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_SteelHammerHead : Inventory_Item
{
    /// <summary>
    /// Crafted on the "Steel" tab from steel ingots alone; the steel parts in the file differ
    /// mainly in ingot count and craft time.
    /// </summary>
    public Inventory_SteelHammerHead()
    {
        ItemID = 59;
        ItemName = "Steel hammer head";
        PluralName = "Steel hammer heads";
        ItemDescription = "Used for making hammers.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/steelHammerHead", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 10f;
        CraftingTabType = "Steel";
        //List Items needed to craft.
        Inventory_SteelIngot itemSteelIngot = new Inventory_SteelIngot();
        // The ingredient's ItemAmount is the recipe quantity: 1 ingot here, against 2 for the
        // hatchet head, 3 for the pickaxe head and 5 for the machete blade.
        itemSteelIngot.ItemAmount = 1;
        // The Iron and Steel hammer recipes elsewhere in this document add their head part the
        // same way, so a hammer's recipe reaches back to these ingots.
        ItemsNeededToCraft.Add(itemSteelIngot);
    }
}

public class Inventory_SteelHatchetHead : Inventory_Item
{
    /// <summary>
    /// Same shape as the hammer head with a different ID, texture and an ingot count of 2.
    /// </summary>
    public Inventory_SteelHatchetHead()
    {
        ItemID = 61;
        ItemName = "Steel hatchet head";
        PluralName = "Steel hatchet heads";
        ItemDescription = "Used for making hatchets.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/steelHatchetHead", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Steel";
        //List Items needed to craft.
        Inventory_SteelIngot itemSteelIngot = new Inventory_SteelIngot();
        itemSteelIngot.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemSteelIngot);
    }
}

public class Inventory_SteelIngot : Inventory_Item
{
    /// <summary>
    /// A stackable material with the highest experience amount in the file, 110; other types
    /// construct it as a recipe ingredient and as steel ore's smelted product.
    /// </summary>
    public Inventory_SteelIngot()

    {
        ItemID = 47;
        ItemName = "Steel ingot";
        PluralName = "Steel ingots";
        ItemDescription = "Can be used for crafting.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/steelIngot", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 110;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}


public class Inventory_SteelMacheteBlade : Inventory_Item
{
    public Inventory_SteelMacheteBlade()
    {
        ItemID = 66;
        ItemName = "Steel machete blade";
        PluralName = "Steel machete blades";
        ItemDescription = "Used for making machetes.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/steelMacheteBlade", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        //Specifies that this item can be crafted in the crafting menu.
        ItemCraftable = true;
        // A craft time of 5, shorter than the 10 used by the other steel parts, though this recipe
        // needs the most ingots.
        CraftTimePer = 5f;
        CraftingTabType = "Steel";
        //List Items needed to craft.
        Inventory_SteelIngot itemSteelIngot = new Inventory_SteelIngot();
        itemSteelIngot.ItemAmount = 5;
        ItemsNeededToCraft.Add(itemSteelIngot);
    }
}

public class Inventory_SteelOre : Inventory_Item
{
    /// <summary>
    /// The one item in the file that can be both smelted and crafted.
    /// </summary>
    public Inventory_SteelOre()
    {
        ItemID = 69;
        ItemName = "Steel ore";
        PluralName = "Steel ores";
        ItemDescription = "Can be used for smelting.";
        ItemMainUsageButton = String.Empty;
        // Loads the iron ore texture rather than a steel-named one.
        ItemTexture = Resources.Load("Images/Materials/ironOre", typeof(Texture2D)) as Texture2D;
        ExperienceGainAmount = 20;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        // Smelting is signalled by the Smeltable item type plus a "forge" tag instead of
        // isCookable, which this constructor never sets.
        InventoryItemTypeObject = Inventory_Item.InventoryItemType.Smeltable;//Specifies that this item can be smelted.
        TagsUsableWith.Add("forge");  //Can this item be smelted at Forge?
        // TimeToCook and ItemAfterCooked are the same fields cookable items use, here holding the
        // smelt time and result.
        TimeToCook = 10f;
        // One smelted ore yields one steel ingot.
        ItemAfterCooked = new Inventory_SteelIngot();
        ItemAfterCooked.ItemAmount = 1;
        //Specifies that this item can be crafted in the crafting menu.
        ItemCraftable = true;
        // Crafted on the "Materials" tab with a craft time of 3.
        CraftTimePer = 3f;
        CraftingTabType = "Materials";
        //List Items needed to craft.
        Inventory_IronOre itemIronOre = new Inventory_IronOre();
        // The recipe lists two ingredients, 3 iron ore and 2 coal, added in that order.
        itemIronOre.ItemAmount = 3;
        ItemsNeededToCraft.Add(itemIronOre);
        // Coal is also the product of cooking wood logs further down, so logs can feed this recipe
        // through the fire.
        Inventory_Coal itemCoal = new Inventory_Coal();
        itemCoal.ItemAmount = 2;
        ItemsNeededToCraft.Add(itemCoal);
    }
}

public class Inventory_SteelPickaxeHead : Inventory_Item
{
    /// <summary>
    /// Same shape as the other steel parts, needing 3 ingots and 10 craft time.
    /// </summary>
    public Inventory_SteelPickaxeHead()
    {
        ItemID = 62;
        ItemName = "Steel pickaxe head";
        PluralName = "Steel pickaxe heads";
        ItemDescription = "Used for making pickaxes";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/steelPickaxeHead", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Steel";
        //List Items needed to craft.
        Inventory_SteelIngot itemSteelIngot = new Inventory_SteelIngot();
        itemSteelIngot.ItemAmount = 3;
        ItemsNeededToCraft.Add(itemSteelIngot);
    }
}

public class Inventory_Stone : Inventory_Item
{
    /// <summary>
    /// Plain stackable material with no recipe, cook data or experience amount.
    /// </summary>
    public Inventory_Stone()

    {
        ItemID = 11;
        ItemName = "Stone";
        PluralName = "Stone";
        ItemDescription = "Small rocks from the earth.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/stone", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_Wheat : Inventory_Item
{
    /// <summary>
    /// Plain stackable material like stone.
    /// </summary>
    public Inventory_Wheat()

    {
        ItemID = 8;
        ItemName = "Wheat";
        PluralName = "Wheat";
        ItemDescription = "Handy for making some food.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/wheat", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_WolfSkin : Inventory_Item
{
    /// <summary>
    /// Plain stackable material; nothing in this file uses it as an ingredient.
    /// </summary>
    public Inventory_WolfSkin()

    {
        ItemID = 50;
        ItemName = "Wolf skin";
        PluralName = "Wolf skins";
        ItemDescription = "Material used for crafting";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/wolfSkin", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_WoodLogs : Inventory_Item
{
    /// <summary>
    /// Logs serve both as a cookable item and as an ingredient: the iron and steel tool recipes
    /// elsewhere in this document each ask for 2 logs, and a wooden stick asks for 1.
    /// </summary>
    public Inventory_WoodLogs()

    {
        ItemID = 7;
        // The singular name is "Log" while the plural is "Wooden Logs".
        ItemName = "Log";
        PluralName = "Wooden Logs";
        ItemDescription = "Material used for crafting";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/woodlog", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        isCookable = true;  //Can this item be cooked?
        TagsUsableWith.Add("fire");
        // The shortest cook time in the file.
        TimeToCook = 3f;
        // Cooking a log on a fire yields one coal instead of food.
        ItemAfterCooked = new Inventory_Coal();
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_WoodenStick : Inventory_Item
{
    /// <summary>
    /// Crafted on the "Materials" tab from a single log in 3 craft time.
    /// </summary>
    public Inventory_WoodenStick()

    {
        ItemID = 72;
        ItemName = "Wooden stick";
        PluralName = "Wooden sticks";
        ItemDescription = "Useful for crafting.";
        ItemMainUsageButton = String.Empty;
        ItemTexture = Resources.Load("Images/Materials/woodenStick", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 5;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;

        // Sets the item type to None explicitly, unlike most plain materials here, which leave the
        // type unassigned.
        InventoryItemTypeObject = Inventory_Item.InventoryItemType.None;
        ItemCraftable = true;//Specifies that this item can be crafted in the crafting menu.
        CraftTimePer = 3f;
        CraftingTabType = "Materials";
        //List Items needed to craft.
        Inventory_WoodLogs itemWoodLogs = new Inventory_WoodLogs();
        itemWoodLogs.ItemAmount = 1;
        ItemsNeededToCraft.Add(itemWoodLogs);
        // The only item in the file that sets AmountCrafted, here to 5, while its recipe above
        // asks for one log.
        AmountCrafted = 5;
    }
}
