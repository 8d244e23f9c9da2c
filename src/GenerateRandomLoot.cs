/*
 * Builds the contents of a 16-slot supply drop. GetListLoot first picks how many items to aim for.
 * It then repeats a pass of independent percentage rolls, one per item category, until that target
 * is met, and hands the exact item choice to the FindRandom helpers. The list is then padded with
 * Inventory_Empty slots and shuffled in place, so filled slots land at random positions.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon;
using System.Linq;
using UnityEngine.SceneManagement;

public class GenerateRandomLoot : UnityEngine.MonoBehaviour
{

    /// <summary>
    /// Returns a fresh list on each call, always with exactly 16 entries. A pass can add at most 11
    /// items, and the loop stops once the count reaches the target of at most 3, so at most 13
    /// items exist before padding.
    /// </summary>
    public static List<Inventory_Item> GetListLoot()
    {
        List<Inventory_Item> itemsInSupplyDrop = new List<Inventory_Item>();
        // Each value is a percent chance per pass: a category is added when a roll in 0..99 falls
        // below it, so gun hits on 0..9, which is 10 of 100 outcomes.
        int gun = 10;
        int ammo = 15;
        int scope = 5;
        int helmet = 10;
        int vest = 10;
        int tools = 25;
        int bandage = 10;
        int firstaid = 5;
        int painkillers = 10;
        int deployables = 20;
        int materials = 20;

        // Integer Range excludes the upper bound, giving 0..14. Values 8..14 (7 of 15) target 2
        // items, 6..7 target 3, 1..5 target 1, and 0 targets none, which skips the loop and yields
        // 16 empty slots.
        int rollTotal = Random.Range(0, 15);
        int rolls = 0;

        if (rollTotal > 7)
        {
            rolls = 2;
        }
        else if (rollTotal > 5)
        {
            rolls = 3;
        }
        else if (rollTotal > 0)
        {
            rolls = 1;
        }

        // The target is a minimum, not an exact count. A pass that hits several categories adds
        // them all, so a target of 1 can end with, for example, 4 items, and a pass with no hits
        // simply repeats.
        while (itemsInSupplyDrop.Count < rolls)
        {
            // The roll variable is reused, but each category draws its own fresh value, so hits
            // are independent within a pass.
            int roll = Random.Range(0, 100);

            if (roll < gun)
            {
                itemsInSupplyDrop.Add(FindRandomGun());
            }

            roll = Random.Range(0, 100);
            if (roll < scope)
            {
                itemsInSupplyDrop.Add(FindRandomScope());
            }

            roll = Random.Range(0, 100);
            if (roll < ammo)
            {
                // Ammo comes as one stack with ItemAmount 20; bandages below come in 2s and first
                // aid kits and painkillers singly.
                Inventory_Item AmmoItem = new Inventory_Ammo();

                AmmoItem.ItemAmount = 20;

                itemsInSupplyDrop.Add(AmmoItem);
            }

            roll = Random.Range(0, 100);
            if (roll < helmet)
            {
                itemsInSupplyDrop.Add(FindRandomHelmet());
            }

            roll = Random.Range(0, 100);
            if (roll < vest)
            {
                itemsInSupplyDrop.Add(FindRandomVest());
            }

            roll = Random.Range(0, 100);
            if (roll < tools)
            {
                itemsInSupplyDrop.Add(FindRandomTool());
            }

            roll = Random.Range(0, 100);
            if (roll < bandage)
            {
                Inventory_Item BandageItem = new Inventory_Bandage();

                BandageItem.ItemAmount = 2;

                itemsInSupplyDrop.Add(BandageItem);
            }

            roll = Random.Range(0, 100);
            if (roll < firstaid)
            {
                Inventory_Item FirstAidItem = new Inventory_FirstAidKit();

                FirstAidItem.ItemAmount = 1;

                itemsInSupplyDrop.Add(FirstAidItem);
            }

            roll = Random.Range(0, 100);
            if (roll < painkillers)
            {
                Inventory_Item PainKillers = new Inventory_Painkillers();

                PainKillers.ItemAmount = 1;

                itemsInSupplyDrop.Add(PainKillers);
            }

            roll = Random.Range(0, 100);
            if (roll < deployables)
            {
                itemsInSupplyDrop.Add(FindRandomDeployable());
            }

            roll = Random.Range(0, 100);
            if (roll < materials)
            {
                itemsInSupplyDrop.Add(FindRandomMaterial());
            }

        }

        // Padding brings the list up to 16 and never trims, since the count here is at most 13.
        while (itemsInSupplyDrop.Count < 16)
        {
            itemsInSupplyDrop.Add(new Inventory_Empty());
        }


        // Fisher–Yates shuffle: slot i swaps with a random slot from i to the end (Range's max is
        // exclusive), so every ordering is equally likely and empty slots mix with items.
        for (int i = 0; i < itemsInSupplyDrop.Count; i++)
        {
            Inventory_Item temp = itemsInSupplyDrop[i];

            int randomIndex = Random.Range(i, itemsInSupplyDrop.Count);

            itemsInSupplyDrop[i] = itemsInSupplyDrop[randomIndex];

            itemsInSupplyDrop[randomIndex] = temp;
        }




        return itemsInSupplyDrop;
    }

    /// <summary>
    /// Five guns, each 1 in 5; Range(0, 5) yields only 0..4, so the Inventory_Empty branch is never
    /// taken.
    /// </summary>
    private static Inventory_Item FindRandomGun()
    {
        int roll = Random.Range(0, 5);

        if (roll == 0)
        {
            return new Inventory_FieldRifle();
        }
        else if (roll == 1)
        {
            return new Inventory_Pistol();
        }
        else if (roll == 2)
        {
            return new Inventory_UMPSub();
        }
        else if (roll == 3)
        {
            return new Inventory_AKG();
        }
        else if (roll == 4)
        {
            return new Inventory_Uzi();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// Six outcomes in 0..5, weighted by repeated branches: red dot 2 of 6, holographic 3 of 6, 4x
    /// 1 of 6.
    /// </summary>
    private static Inventory_Item FindRandomScope()
    {
        int roll = Random.Range(0, 6);

        if (roll == 0)
        {
            return new Inventory_RedDotScope();

        }
        else if (roll == 1)
        {
            return new Inventory_RedDotScope();

        }
        else if (roll == 2)
        {
            return new Inventory_HolographicScope();

        }
        else if (roll == 3)
        {
            return new Inventory_HolographicScope();

        }
        else if (roll == 4)
        {
            return new Inventory_HolographicScope();
        }
        else if (roll == 5)
        {
            return new Inventory_4xScope();

        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// ArmorVestL1 or ArmorVestL2, one half each; Range(0, 2) yields only 0 or 1.
    /// </summary>
    private static Inventory_Item FindRandomVest()
    {
        int roll = Random.Range(0, 2);

        if (roll == 0)
        {
            return new Inventory_ArmorVestL1();
        }
        else if (roll == 1)
        {
            return new Inventory_ArmorVestL2();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// Same even split between HelmetL1 and HelmetL2.
    /// </summary>
    private static Inventory_Item FindRandomHelmet()
    {
        int roll = Random.Range(0, 2);

        if (roll == 0)
        {
            return new Inventory_HelmetL1();
        }
        else if (roll == 1)
        {
            return new Inventory_HelmetL2();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// Eleven tools, each 1 in 11: hatchets, hammers and pickaxes in stone, iron and steel, plus
    /// iron and steel machetes.
    /// </summary>
    private static Inventory_Item FindRandomTool()
    {
        int roll = Random.Range(0, 11);

        if (roll == 0)
        {
            return new Inventory_StoneHatchet();
        }
        else if (roll == 1)
        {
            return new Inventory_IronHatchet();
        }
        else if (roll == 2)
        {
            return new Inventory_SteelHatchet();
        }
        else if (roll == 3)
        {
            return new Inventory_StoneHammer();
        }
        else if (roll == 4)
        {
            return new Inventory_IronHammer();
        }
        else if (roll == 5)
        {
            return new Inventory_SteelHammer();
        }
        else if (roll == 6)
        {
            return new Inventory_StonePickaxe();
        }
        else if (roll == 7)
        {
            return new Inventory_IronPickaxe();
        }
        else if (roll == 8)
        {
            return new Inventory_SteelPickaxe();
        }
        else if (roll == 9)
        {
            return new Inventory_IronMachete();
        }
        else if (roll == 10)
        {
            return new Inventory_SteelMachete();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// Five deployables at 1 in 5 each; the empty fallback is never reached.
    /// </summary>
    private static Inventory_Item FindRandomDeployable()
    {
        int roll = Random.Range(0, 5);

        if (roll == 0)
        {
            return new Inventory_Anvil();
        }
        else if (roll == 1)
        {
            return new Inventory_Forge();
        }
        else if (roll == 2)
        {
            return new Inventory_WoodenFoundation();
        }
        else if (roll == 3)
        {
            return new Inventory_Firepit();
        }
        else if (roll == 4)
        {
            return new Inventory_TikiTorch();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    /// <summary>
    /// Thirteen outcomes, 1 in 13 each. Ores and hide come in stacks of 5, ingots 3, coal 5, and
    /// logs and stone 10; the rest are single items, including some tools that FindRandomTool can
    /// also return.
    /// </summary>
    private static Inventory_Item FindRandomMaterial()
    {
        int roll = Random.Range(0, 13);

        if (roll == 0)
        {
            return new Inventory_Torch();
        }
        else if (roll == 1)
        {

            Inventory_Item item = new Inventory_IronOre();
            item.ItemAmount = 5;
            return item;
        }
        else if (roll == 2)
        {
            Inventory_Item item = new Inventory_IronIngot();
            item.ItemAmount = 3;
            return item;

        }
        else if (roll == 3)
        {
            Inventory_Item item = new Inventory_SteelOre();
            item.ItemAmount = 5;
            return item;
        }
        else if (roll == 4)
        {
            Inventory_Item item = new Inventory_SteelIngot();
            item.ItemAmount = 3;
            return item;

        }
        else if (roll == 5)
        {
            Inventory_Item item = new Inventory_AnimalHide();
            item.ItemAmount = 5;
            return item;

        }
        else if (roll == 6)
        {
            return new Inventory_SteelMacheteBlade();
        }
        else if (roll == 7)
        {
            Inventory_Item item = new Inventory_Coal();
            item.ItemAmount = 5;
            return item;

        }
        else if (roll == 8)
        {
            return new Inventory_SteelPickaxe();

        }
        else if (roll == 9)
        {
            return new Inventory_IronMachete();

        }
        else if (roll == 10)
        {
            return new Inventory_SteelMachete();

        }
        else if (roll == 11)
        {
            Inventory_Item item = new Inventory_WoodLogs();

            item.ItemAmount = 10;
            return item;
        }
        else if (roll == 12)
        {
            Inventory_Item item = new Inventory_Stone();

            item.ItemAmount = 10;
            return item;
        }
        else
        {
            return new Inventory_Empty();

        }
    }
}
