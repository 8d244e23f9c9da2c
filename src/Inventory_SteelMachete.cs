/*
 * Defines the steel machete as a Weaponry-tab tool item by setting inherited Inventory_Item
 * fields. It has 13000 durability, 35 damage and a 0.5 fire time, and is usable only against the
 * enemy and OtherPlayer tags. Its recipe needs one steel machete blade and one animal hide.
 */
using UnityEngine;

public class Inventory_SteelMachete : Inventory_Item
{

    public Inventory_SteelMachete()
    {
        ItemID = 68;
        ItemName = "Steel machete";
        PluralName = "Steel machetes";
        ItemDescription = "Stronger, hand made machete.";
        ItemMainUsageButton = string.Empty;
        ItemTexture = Resources.Load("Images/Equippables/Weapons/steelMachete", typeof(Texture2D)) as Texture2D;
        ItemIsStackable = false;
        ItemAmount = 1;
        ExperienceGainAmount = 80;
        ItemConsumable = false;
        ItemDegradable = true;
        ItemMaxHealth = 13000;
        CurrentHealth = 13000;
        DamageAmount = 35;
        fireStaminaCost = -5;
        ItemWearable = true;
        ItemWornOn = string.Empty;
        InventoryItemTypeObject = InventoryItemType.Tool;
        WeaponAnimationState = "AttackingPickaxe";
        WeaponSecondaryAnimationState = string.Empty;
        fireTime = 0.5f;
        secondaryFireTime = 1f;
        animParam = 1f;
        TagsUsableWith.Add("enemy");
        TagsUsableWith.Add("OtherPlayer");
        ItemCraftable = true;
        CraftTimePer = 10f;
        CraftingTabType = "Weaponry";
        // Recipe quantities live in the ItemAmount of each new component instance, here 1 blade
        // and 1 hide.
        Inventory_SteelMacheteBlade steelmachetteblade = new Inventory_SteelMacheteBlade();
        steelmachetteblade.ItemAmount = 1;
        Inventory_AnimalHide animalhide = new Inventory_AnimalHide();
        animalhide.ItemAmount = 1;
        ItemsNeededToCraft.Add(steelmachetteblade);
        ItemsNeededToCraft.Add(animalhide);
    }

    /// <summary>
    /// Resets animParam to 1, the same value the constructor sets.
    /// </summary>
    public override void setAnimParam()
    {
        animParam = 1f;
    }
}
