/*
 * Turns an item name or a numeric item ID into a new inventory item object, and defines item types
 * whose constructors fill in each item's ID, names, icon, stacking, durability, crafting recipe
 * and smelting result. The two static lookups on InventoryItemList are plain switches that
 * construct a fresh instance on every call, so a caller can change the returned item's ItemAmount
 * or CurrentHealth without affecting any other copy. Input that matches no label does not give
 * null; it falls back to an Inventory_Empty. Recipes and smelting results are themselves item
 * instances created inside a constructor, so building one item can build several others, each
 * running its own Resources.Load for a texture.
 */
using UnityEngine;

/// <summary>
/// Holder class that passes a new item through classes depending on my ID system of items.
/// </summary>
public class InventoryItemList : MonoBehaviour
{
    /// <summary>
    /// This section grabs the item from the name the item has, and adds the appropriate class.
    /// </summary>
    public static Inventory_Item getItemClass(string itemName)
    {
        // A C# switch on a string compares ordinally and case-sensitively, so the argument must
        // equal a label exactly: "Stone Hatchet" builds an Inventory_StoneHatchet, while "stone
        // hatchet" or "Stone hatchet" goes to default. A null itemName matches no label and also
        // goes to default, with no exception.
        switch (itemName)
        {
            // Being written first does not make this branch win; C# checks every label before
            // taking default. An unrecognised name therefore gives an empty item rather than an
            // error, so callers need no null check.
            default:
                return new Inventory_Empty();
            // Only this exact lowercase spelling is listed; "Empty" with a capital E reaches
            // default, which returns the same type anyway.
            case "empty":
                return new Inventory_Empty();
            case "Apple":
                return new Inventory_Apple();
            // Labels do not share one capitalisation style. This one capitalises both words, while
            // "Stone hammer" further down does not, so each name must be copied exactly as written
            // here.
            case "Stone Hatchet":
                return new Inventory_StoneHatchet();
            case "Stone Pickaxe":
                return new Inventory_StonePickaxe();
            case "Stone":
                return new Inventory_Stone();
            case "Log":
                return new Inventory_WoodLogs();
            case "Raw bear meat":
                return new Inventory_RawBearMeat();
            case "Cooked bear meat":
                return new Inventory_CookedBearMeat();
            case "Blueberry":
                return new Inventory_Blueberry();
            case "Raw boar meat":
                return new Inventory_RawBoarMeat();
            case "Cooked boar meat":
                return new Inventory_CookedBoarMeat();
            case "Firepit":
                return new Inventory_Firepit();
            case "Bear fur":
                return new Inventory_BearFur();
            case "Wooden foundation":
                return new Inventory_WoodenFoundation();
            case "Wooden panel":
                return new Inventory_WoodenPanel();
            case "Iron ore":
                return new Inventory_IronOre();
            case "Iron ingot":
                return new Inventory_IronIngot();
            case "Iron pickaxe":
                return new Inventory_IronPickaxe();
            case "Coal":
                return new Inventory_Coal();
            case "Forge":
                return new Inventory_Forge();
            case "Anvil":
                return new Inventory_Anvil();
            case "Wooden wall":
                return new Inventory_WoodenWall();
            case "Iron pickaxe head":
                return new Inventory_IronPickaxeHead();
            case "Iron hammer head":
                return new Inventory_IronHammerHead();
            case "Iron hatchet head":
                return new Inventory_IronHatchetHead();
            case "Iron hammer":
                return new Inventory_IronHammer();
            case "Stone hammer":
                return new Inventory_StoneHammer();
            case "Wooden door wall":
                return new Inventory_WoodenDoorWall();
            case "Wooden slopes":
                return new Inventory_WoodenSlopes();
            case "Wooden window wall":
                return new Inventory_WoodenWindowWall();
            case "Wooden low wall":
                return new Inventory_WoodenLowWall();
            case "Torch":
                return new Inventory_Torch();
            case "Wooden door":
                return new Inventory_WoodenDoor();
            case "Wooden chest":
                return new Inventory_WoodenChest();
            case "Wooden bucket":
                return new Inventory_WoodenBucket();
            case "Wooden bucket of water":
                return new Inventory_WoodenBucketWater();
            case "Animal hide":
                return new Inventory_AnimalHide();
            case "Feather":
                return new Inventory_Feather();
            case "Steel ingot":
                return new Inventory_SteelIngot();
            case "Iodine":
                return new Inventory_Iodine();
            case "Potassium":
                return new Inventory_Potassium();
            case "Wolf skin":
                return new Inventory_WolfSkin();
            case "Cooked chicken":
                return new Inventory_CookedChicken();
            case "Raw chicken":
                return new Inventory_RawChicken();
            case "Raw beef":
                return new Inventory_RawBeef();
            case "Cooked beef":
                return new Inventory_CookedBeef();
            case "Steel hammer head":
                return new Inventory_SteelHammerHead();
            case "Steel hammer":
                return new Inventory_SteelHammer();
            case "Steel hatchet head":
                return new Inventory_SteelHatchetHead();
            case "Steel pickaxe head":
                return new Inventory_SteelPickaxeHead();
            // Here the second word is capitalised again, unlike "Steel pickaxe" just below, so
            // "Steel hatchet" with a lowercase h would fall through to default.
            case "Steel Hatchet":
                return new Inventory_SteelHatchet();
            case "Iron Hatchet":
                return new Inventory_IronHatchet();
            case "Steel pickaxe":
                return new Inventory_SteelPickaxe();
            case "Iron machete blade":
                return new Inventory_IronMacheteBlade();
            case "Steel machete blade":
                return new Inventory_SteelMacheteBlade();
            case "Iron machete":
                return new Inventory_IronMachete();
            case "Steel machete":
                return new Inventory_SteelMachete();
            case "Steel ore":
                return new Inventory_SteelOre();
            case "Foundation steps":
                return new Inventory_FoundationSteps();
            case "Wooden stairs":
                return new Inventory_WoodenStairs();
            case "Obsidian":
                return new Inventory_Obsidian();
            case "Waterskin":
                return new Inventory_Waterskin();
            case "Empty waterskin":
                return new Inventory_EmptyWaterskin();
            // A label need not resemble its class name. "Sugar cane" builds Inventory_Sugar, "Log"
            // builds Inventory_WoodLogs and "Hunting rifle" builds Inventory_FieldRifle.
            case "Sugar cane":
                return new Inventory_Sugar();
            case "Fiber":
                return new Inventory_Fiber();
            case "Cloth":
                return new Inventory_Cloth();
            // "Lead" is exactly the ItemName that Inventory_LeadBar sets below. Passing that
            // item's ItemName back in therefore rebuilds the same type.
            case "Lead":
                return new Inventory_LeadBar();
            case "Armor vest L1":
                return new Inventory_ArmorVestL1();
            case "Lead ore":
                return new Inventory_LeadOre();
            case "Tiki torch":
                return new Inventory_TikiTorch();
            case "Water well":
                return new Inventory_WaterWell();
            case "Hunting rifle":
                return new Inventory_FieldRifle();
            case "Ammo":
                return new Inventory_Ammo();
            case "Pistol":
                return new Inventory_Pistol();
            case "Uzi":
                return new Inventory_Uzi();
            case "UMP Sub":
                return new Inventory_UMPSub();
            case "AKG":
                return new Inventory_AKG();
            case "Armor vest L2":
                return new Inventory_ArmorVestL2();
            case "Helmet L1":
                return new Inventory_HelmetL1();
            case "Helmet L2":
                return new Inventory_HelmetL2();
            case "First aid kit":
                return new Inventory_FirstAidKit();
            case "Bandage":
                return new Inventory_Bandage();
            case "Painkillers":
                return new Inventory_Painkillers();
            case "Red dot scope":
                return new Inventory_RedDotScope();
            case "Holographic scope":
                return new Inventory_HolographicScope();
            case "4x scope":
                return new Inventory_4xScope();
            case "M169A":
                return new Inventory_M169A();
            case "Heavy sniper":
                return new Inventory_HeavySniper();
            // Every section ends in a return, and C# forbids falling through to the next label. A
            // new label therefore needs its own return; nothing after the switch is ever reached.
            case "Heavy glock":
                return new Inventory_HeavyGlock();
        }
    }

    /// <summary>
    /// This section grabs the item from the ID the item has, and adds the appropriate class.
    /// </summary>
    public static Inventory_Item getItemFromId(int itemID)
    {
        // Each case must equal the ItemID its class sets, as 44 does for Inventory_AnimalHide, so
        // that getItemFromId(item.ItemID) rebuilds the same type. Gaps such as 2, 4, 34 and
        // 70–81, 185, negatives and anything above 187 return an empty item.
        switch (itemID)
        {
            // Integer labels need no spelling care, but each must still equal the ItemID the class
            // sets. Classes that exist only in this switch can be rebuilt from an ID but not from
            // a name.
            default:
                return new Inventory_Empty();
            // Both 0 and every unlisted value give Inventory_Empty, so an empty slot is what any
            // unmatched ID turns into.
            case 0:   //Empty
                return new Inventory_Empty();
            case 1:   // Apple.
                return new Inventory_Apple();
            case 3:
                return new Inventory_StoneHatchet();
            case 5:
                return new Inventory_IronHatchet();
            // ID 6 builds Inventory_IronBar, whose constructor below sets ItemID 6 and ItemName
            // "Iron Bar". No label in getItemClass builds this class, so only its ID leads back to
            // it.
            case 6:
                return new Inventory_IronBar();
            case 7:
                return new Inventory_WoodLogs();
            // Inventory_Wheat (8) and Inventory_ApplePie (9) are also built only by this method;
            // getItemClass has no label that creates either type.
            case 8:
                return new Inventory_Wheat();
            case 9:
                return new Inventory_ApplePie();
            case 10:
                return new Inventory_StonePickaxe();
            case 11:
                return new Inventory_Stone();
            case 12:
                return new Inventory_RawBearMeat();
            case 13:
                return new Inventory_CookedBearMeat();
            case 14:
                return new Inventory_Blueberry();
            case 15:
                return new Inventory_RawBoarMeat();
            case 16:
                return new Inventory_CookedBoarMeat();
            case 17:
                return new Inventory_Firepit();
            case 18:
                return new Inventory_BearFur();
            case 19: 
                return new Inventory_WoodenFoundation();
            case 20:
                return new Inventory_WoodenPanel();
            case 21:
                return new Inventory_IronOre();
            // 22 and 6 are different types. Inventory_IronIngot is the one that the iron recipes
            // below ask for and that Inventory_IronOre smelts into.
            case 22:
                return new Inventory_IronIngot();
            case 23:
                return new Inventory_IronPickaxe();
            case 24:
                return new Inventory_Coal();
            case 25:
                return new Inventory_Forge();
            case 26:
                return new Inventory_Anvil();
            case 27:
                return new Inventory_WoodenWall();
            case 28:
                return new Inventory_IronPickaxeHead();
            case 29:
                return new Inventory_IronHammerHead();
            case 30:
                return new Inventory_IronHatchetHead();
            case 31:
                return new Inventory_IronHammer();
            case 32:
                return new Inventory_StoneHammer();
            case 33:
                return new Inventory_WoodenDoorWall();
            case 35:
                return new Inventory_WoodenSlopes();
            case 36:
                return new Inventory_WoodenWindowWall();
            case 37:
                return new Inventory_WoodenLowWall();
            case 38:
                return new Inventory_Torch();
            case 39:
                return new Inventory_WoodenDoor();
            case 40: 
                return new Inventory_WoodenChest();
            case 42:
                return new Inventory_WoodenBucket();
            case 43:
                return new Inventory_WoodenBucketWater();
            case 44:
                return new Inventory_AnimalHide();
            case 46:
                return new Inventory_Feather();
            case 47:
                return new Inventory_SteelIngot();
            case 48:
                return new Inventory_Iodine();
            case 49:
                return new Inventory_Potassium();
            case 50:
                return new Inventory_WolfSkin();
            case 53:
                return new Inventory_CookedChicken();
            case 55:
                return new Inventory_RawChicken();
            case 56:
                return new Inventory_RawBeef();
            case 57:
                return new Inventory_CookedBeef();

            case 59:
                return new Inventory_SteelHammerHead();
            case 60:
                return new Inventory_SteelHammer();
            case 61:
                return new Inventory_SteelHatchetHead();
            case 62:
                return new Inventory_SteelPickaxeHead();
            case 63:
                return new Inventory_SteelHatchet();
            case 64:
                return new Inventory_SteelPickaxe();
            case 65:
                return new Inventory_IronMacheteBlade();
            case 66:
                return new Inventory_SteelMacheteBlade();
            case 67:
                return new Inventory_IronMachete();
            case 68:
                return new Inventory_SteelMachete();
            case 69:
                return new Inventory_SteelOre();
            // Inventory_Club is built only here; getItemClass has no label that returns it.
            case 82:
                return new Inventory_Club();
            case 83:
                return new Inventory_FoundationSteps();
            case 84:
                return new Inventory_WoodenStairs();
            case 85:
                return new Inventory_Obsidian();
            // 102 and 103 are reached only by ID. Inventory_GlassblowingPipe sets ItemID 103
            // below, but its ItemName "Glassblowing pipe" has no label in getItemClass.
            case 102:
                return new Inventory_MoltenGlass();
            case 103:
                return new Inventory_GlassblowingPipe();
            case 129: // waterskin
                return new Inventory_Waterskin();
            case 130: //empty waterskin
                return new Inventory_EmptyWaterskin();
            case 135: // Sugar cane
                return new Inventory_Sugar();
            // 139 and 140 match the ItemID values set by Inventory_Fiber and Inventory_Cloth
            // below, so saved fiber and cloth come back as the same types.
            case 139:
                return new Inventory_Fiber();
            case 140:
                return new Inventory_Cloth(); // Cloth.
            case 147: // Lead bar.
                return new Inventory_LeadBar();
            case 161: // Armor vest L1.
                return new Inventory_ArmorVestL1();
            case 164: // Lead ore.
                return new Inventory_LeadOre();
            case 165:
                return new Inventory_TikiTorch();
            case 167: //Water well
                return new Inventory_WaterWell();
            case 169:
                return new Inventory_FieldRifle();
            case 170:
                return new Inventory_Ammo();
            case 171:
                return new Inventory_Pistol();
            case 172:
                return new Inventory_Uzi();
            case 173:
                return new Inventory_UMPSub();
            case 174:
                return new Inventory_AKG();
            case 175:
                return new Inventory_ArmorVestL2();
            case 176:
                return new Inventory_HelmetL1();
            case 177:
                return new Inventory_HelmetL2();
            case 178:
                return new Inventory_FirstAidKit();
            case 179:
                return new Inventory_Bandage();
            case 180:
                return new Inventory_Painkillers();
            case 181:
                return new Inventory_RedDotScope();
            case 182:
                return new Inventory_HolographicScope();
            case 183:
                return new Inventory_4xScope();
            case 184:
                return new Inventory_M169A();
            case 186:
                return new Inventory_HeavySniper();
            // A new item needs a label here and, if it is also looked up by name, another in
            // getItemClass. Nothing ties the two switches together, so they are kept in step by
            // hand.
            case 187:
                return new Inventory_HeavyGlock();
        }
    }
}

/// <summary>
/// ///All classes for all items
/// </summary>
public class Inventory_AnimalHide : Inventory_Item
{
    /// <summary>
    /// Every field is assigned in the constructor, so each new Inventory_AnimalHide is a stack of
    /// one with no durability. Recipes such as Inventory_Cloth's build one of these and overwrite
    /// ItemAmount with the quantity they need.
    /// </summary>
    public Inventory_AnimalHide()
    {
        ItemID = 44;
        ItemName = "Animal hide";
        PluralName = "Animal hides";
        ItemDescription = "Useful for crafting.";
        ItemMainUsageButton = string.Empty;
        // Resources.Load takes a path relative to a Resources folder, without the file extension,
        // and returns null when nothing is found. The cast then leaves ItemTexture null instead of
        // throwing. The load runs on every construction, including each time a hide is built as a
        // Cloth ingredient.
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/animalHide", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        // As in the other non-degradable items in this file, both health values are 0. Only the
        // degradable glassblowing pipe further down gives them real numbers.
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        InventoryItemTypeObject = InventoryItemType.None;
    }
}

/// <summary>
/// Unlike Inventory_AnimalHide, this class never assigns InventoryItemTypeObject, so a fur keeps
/// whatever value Inventory_Item starts it with.
/// </summary>
public class Inventory_BearFur : Inventory_Item
{
    public Inventory_BearFur()
    {
        ItemID = 18;
        ItemName = "Bear fur";
        // Singular and plural names are identical, so the text reads the same for one fur or a
        // stack.
        PluralName = "Bear fur";
        ItemDescription = "Material used for crafting";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/bearFur", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

/// <summary>
/// The fields from ItemCraftable onward and the ItemsNeededToCraft entries together make up the
/// recipe. CraftingTabType is a plain string, so it must be spelled the same as for other items in
/// that tab, here "Materials" as for Inventory_Fiber.
/// </summary>
public class Inventory_Cloth : Inventory_Item
{
    public Inventory_Cloth()
    {
        ItemID = 140;
        ItemName = "Cloth";
        PluralName = "Cloth";
        ItemDescription = "Useful for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/cloth", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        InventoryItemTypeObject = InventoryItemType.None;
        // AmountCrafted is never set for Cloth, unlike Inventory_Fiber and the pipe, so a Cloth
        // craft uses whatever value Inventory_Item gives it.
        ItemCraftable = true;
        CraftTimePer = 10;
        CraftingTabType = "Materials";
        ExperienceGainAmount = 30;

        // Each ingredient is a full item object, and its ItemAmount is reused as the quantity
        // required: one Cloth takes 2 Fiber and 1 Animal hide. Building this ingredient runs
        // Inventory_Fiber's constructor, which in turn builds an Inventory_Sugar for its own
        // recipe.
        Inventory_Fiber temp = new Inventory_Fiber();
        temp.ItemAmount = 2;
        ItemsNeededToCraft.Add(temp);

        Inventory_AnimalHide animalHide = new Inventory_AnimalHide();
        // The hide's constructor already sets 1, so this line only restates the count. Changing
        // this number is how the recipe's hide requirement is changed.
        animalHide.ItemAmount = 1;
        ItemsNeededToCraft.Add(animalHide);
    }
}

/// <summary>
/// Plain stackable raw material with no recipe, smelting data or item type set.
/// </summary>
public class Inventory_Coal : Inventory_Item
{
    public Inventory_Coal()
    {
        ItemID = 24;
        ItemName = "Coal";
        PluralName = "Coal";
        ItemDescription = "A useful raw material.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/coal", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_Feather : Inventory_Item
{
    public Inventory_Feather()
    {
        ItemID = 46;
        ItemName = "Feather";
        PluralName = "Feathers";
        ItemDescription = "Useful for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/feather", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        InventoryItemTypeObject = InventoryItemType.None;
    }
}

public class Inventory_Fiber : Inventory_Item
{
    public Inventory_Fiber()
    {
        ItemID = 139;
        ItemName = "Fiber";
        PluralName = "Fiber";
        ItemDescription = "Useful for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/fiber", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        InventoryItemTypeObject = InventoryItemType.None;
        ItemCraftable = true;
        CraftTimePer = 5;
        CraftingTabType = "Materials";
        ExperienceGainAmount = 3;

        // Three Inventory_Sugar make one Fiber (AmountCrafted 1). The 2 Fiber in a Cloth recipe
        // therefore trace back to 3 × 2 = 6 sugar cane.
        Inventory_Sugar temp = new Inventory_Sugar();
        temp.ItemAmount = 3;
        ItemsNeededToCraft.Add(temp);

        AmountCrafted = 1;
    }
}

/// <summary>
/// The only degradable item in this file, and the only one here whose recipe is marked not to
/// deduct its materials.
/// </summary>
public class Inventory_GlassblowingPipe : Inventory_Item
{
    public Inventory_GlassblowingPipe()
    {
        ItemID = 103;
        ItemName = "Glassblowing pipe";
        PluralName = "Glassblowing pipes";
        ItemDescription = "Can be used for blowing glass.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/glassblowPipe", typeof(Texture2D));
        // Unstackable and degradable, so each pipe is its own object whose CurrentHealth starts
        // equal to ItemMaxHealth, 3000.
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 30;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 3000;
        CurrentHealth = 3000;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 2;
        CraftingTabType = "Iron";

        // The recipe asks for 2 Inventory_IronIngot. With CraftTimePer 2, this is the lowest craft
        // time set in this file.
        Inventory_IronIngot temp = new Inventory_IronIngot();
        temp.ItemAmount = 2;
        ItemsNeededToCraft.Add(temp);
        AmountCrafted = 1;

        DoesDeductWhenCrafted = false;    //Should this item deduct the materials needed to craft it when it was completed?
    }
}

/// <summary>
/// Apart from ID, names, description and texture, this is identical to Inventory_Coal: stackable,
/// no recipe and no item type.
/// </summary>
public class Inventory_Iodine : Inventory_Item
{
    public Inventory_Iodine()
    {
        ItemID = 48;
        ItemName = "Iodine";
        PluralName = "Iodine";
        ItemDescription = "Can be used for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/iodine", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

/// <summary>
/// ID 6 and "Iron Bar" belong to a type separate from Inventory_IronIngot (22). The recipes in this
/// file consume the ingot, not this bar.
/// </summary>
public class Inventory_IronBar : Inventory_Item
{
    public Inventory_IronBar()
    {
        ItemID = 6;
        ItemName = "Iron Bar";
        PluralName = "Iron Bars";
        ItemDescription = "Material used for crafting";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironbar", typeof(Texture2D));
        ExperienceGainAmount = 45;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_IronHammerHead : Inventory_Item
{
    public Inventory_IronHammerHead()
    {
        ItemID = 29;
        ItemName = "Iron hammer head";
        PluralName = "Iron hammer heads";
        ItemDescription = "Used for making hammers.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironHammerHead", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 40;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 5;
        CraftingTabType = "Iron";

        // Iron parts here differ mainly in ingot cost: hammer head 1, hatchet head 2, pickaxe head
        // 3, machete blade 5. All use CraftTimePer 5 and the "Iron" tab.
        Inventory_IronIngot temp = new Inventory_IronIngot();
        temp.ItemAmount = 1;
        ItemsNeededToCraft.Add(temp);
    }
}

public class Inventory_IronHatchetHead : Inventory_Item
{
    public Inventory_IronHatchetHead()
    {
        ItemID = 30;
        ItemName = "Iron hatchet head";
        PluralName = "Iron hatchet heads";
        ItemDescription = "Used for making hatchets.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironHatchetHead", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 40;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 5;
        CraftingTabType = "Iron";

        // Two ingots per hatchet head; the ingredient's ItemAmount is the only thing that
        // distinguishes this recipe's cost from the hammer head's.
        Inventory_IronIngot temp = new Inventory_IronIngot();
        temp.ItemAmount = 2;
        ItemsNeededToCraft.Add(temp);
    }
}

public class Inventory_IronIngot : Inventory_Item
{
    public Inventory_IronIngot()
    {
        // Iron ore smelts into this type and the iron recipes consume it, so the ID must keep
        // matching case 22 of getItemFromId.
        ItemID = 22;
        ItemName = "Iron ingot";
        PluralName = "Iron ingots";
        ItemDescription = "Can be used for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironIngot", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 40;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_IronMacheteBlade : Inventory_Item
{
    public Inventory_IronMacheteBlade()
    {
        ItemID = 65;
        ItemName = "Iron machete blade";
        PluralName = "Iron machete blades";
        ItemDescription = "Used for making machetes.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironMacheteBlade", typeof(Texture2D));
        ExperienceGainAmount = 40;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 5;
        CraftingTabType = "Iron";

        // Five ingots make this the most expensive iron part in this file.
        Inventory_IronIngot temp = new Inventory_IronIngot();
        temp.ItemAmount = 5;
        ItemsNeededToCraft.Add(temp);
    }
}

public class Inventory_IronOre : Inventory_Item
{
    public Inventory_IronOre()
    {
        ItemID = 21;
        ItemName = "Iron ore";
        PluralName = "Iron ores";
        ItemDescription = "Can be used for smelting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironOre", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        // The Smeltable type, the "forge" tag, TimeToCook and ItemAfterCooked are set together as
        // one smelting description. The tag is a plain string, so its spelling must match wherever
        // the tag is read.
        InventoryItemTypeObject = InventoryItemType.Smeltable;
        TagsUsableWith.Add("forge");
        TimeToCook = 10;
        // Each ore object gets its own new Inventory_IronIngot as its result. Setting ItemAmount
        // afterwards replaces the ingot constructor's value of 1 with the same 1, so the result is
        // described as one ingot.
        ItemAfterCooked = new Inventory_IronIngot();
        ItemAfterCooked.ItemAmount = 1;
    }
}

public class Inventory_IronPickaxeHead : Inventory_Item
{
    public Inventory_IronPickaxeHead()
    {
        ItemID = 28;
        ItemName = "Iron pickaxe head";
        PluralName = "Iron pickaxe heads";
        ItemDescription = "Used for making pickaxes";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/ironPickaxeHead", typeof(Texture2D));
        ExperienceGainAmount = 40;
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        ItemCraftable = true;
        CraftTimePer = 5;
        CraftingTabType = "Iron";

        // Three ingots per pickaxe head, between the hatchet head's 2 and the machete blade's 5.
        Inventory_IronIngot temp = new Inventory_IronIngot();
        temp.ItemAmount = 3;
        ItemsNeededToCraft.Add(temp);
    }
}

public class Inventory_LeadBar : Inventory_Item
{
    public Inventory_LeadBar()
    {
        // 147 is the case in getItemFromId that builds this class, and Inventory_LeadOre names
        // this type as its smelting result.
        ItemID = 147;
        ItemName = "Lead";
        PluralName = "Lead";
        ItemDescription = "Can be used for crafting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/leadBar", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ExperienceGainAmount = 40;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
    }
}

public class Inventory_LeadOre : Inventory_Item
{
    public Inventory_LeadOre()
    {
        ItemID = 164;
        ItemName = "Lead ore";
        PluralName = "Lead ores";
        ItemDescription = "Can be used for smelting.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = (Texture2D)Resources.Load("Images/Materials/leadOre", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;
        InventoryItemTypeObject = InventoryItemType.Smeltable;
        TagsUsableWith.Add("forge");
        // Same smelting setup as Inventory_IronOre, but TimeToCook is 5 instead of 10, and the
        // result is one Inventory_LeadBar, built fresh for each ore object.
        TimeToCook = 5;
        ItemAfterCooked = new Inventory_LeadBar();
        ItemAfterCooked.ItemAmount = 1;
    }
}
