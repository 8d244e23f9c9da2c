using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon;
using System.Linq;
using UnityEngine.SceneManagement;

public class GenerateRandomLoot : UnityEngine.MonoBehaviour
{

    public static List<Inventory_Item> GetListLoot()
    {
        List<Inventory_Item> itemsInSupplyDrop = new List<Inventory_Item>();
        int gun = 10;
        int ammo = 15;
        int scope = 5;
        int helmet = 10;
        int vest = 10;
        int tools = 25;
        int bandgage = 10;
        int firstaid = 5;
        int painkillers = 10;
        int deployables = 20;
        int materials = 20;

        int rollTotal = (int)Random.Range(0, 15);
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

        while (itemsInSupplyDrop.Count < rolls)
        {
            int rQ = Random.Range(0, 100);

            if (rQ < gun)
            {
                itemsInSupplyDrop.Add(FindRandomGun());
            }

            rQ = Random.Range(0, 100);
            if (rQ < scope)
            {
                itemsInSupplyDrop.Add(FindRandomScope());
            }

            rQ = Random.Range(0, 100);
            if (rQ < ammo)
            {
                Inventory_Item AmmoItem = new Inventory_Ammo();

                AmmoItem.ItemAmount = 20;

                itemsInSupplyDrop.Add(AmmoItem);
            }

            rQ = Random.Range(0, 100);
            if (rQ < helmet)
            {
                itemsInSupplyDrop.Add(FindRandomHelmet());
            }

            rQ = Random.Range(0, 100);
            if (rQ < vest)
            {
                itemsInSupplyDrop.Add(FindRandomVest());
            }

            rQ = Random.Range(0, 100);
            if (rQ < tools)
            {
                itemsInSupplyDrop.Add(FindRandomTool());
            }

            rQ = Random.Range(0, 100);
            if (rQ < bandgage)
            {
                Inventory_Item BandageItem = new Inventory_Bandage();

                BandageItem.ItemAmount = 2;

                itemsInSupplyDrop.Add(BandageItem);
            }

            rQ = Random.Range(0, 100);
            if (rQ < firstaid)
            {
                Inventory_Item FirstAidItem = new Inventory_FirstAidKit();

                FirstAidItem.ItemAmount = 1;

                itemsInSupplyDrop.Add(FirstAidItem);
            }

            rQ = Random.Range(0, 100);
            if (rQ < painkillers)
            {
                Inventory_Item PainKillers = new Inventory_Painkillers();

                PainKillers.ItemAmount = 1;

                itemsInSupplyDrop.Add(PainKillers);
            }

            rQ = Random.Range(0, 100);
            if (rQ < deployables)
            {
                itemsInSupplyDrop.Add(FindRandomDeployable());
            }

            rQ = Random.Range(0, 100);
            if (rQ < materials)
            {
                itemsInSupplyDrop.Add(FindRandomMaterial());
            }

        }

        while (itemsInSupplyDrop.Count < 16)
        {
            itemsInSupplyDrop.Add(new Inventory_Empty());
        }


        for (int i = 0; i < itemsInSupplyDrop.Count; i++)
        {
            Inventory_Item temp = itemsInSupplyDrop[i];

            int randomIndex = Random.Range(i, itemsInSupplyDrop.Count);

            itemsInSupplyDrop[i] = itemsInSupplyDrop[randomIndex];

            itemsInSupplyDrop[randomIndex] = temp;
        }




        return itemsInSupplyDrop;
    }

    private static Inventory_Item FindRandomGun()
    {
        int rQ = Random.Range(0, 5);

        if (rQ == 0)
        {
            return new Inventory_FieldRifle();
        }
        else if (rQ == 1)
        {
            return new Inventory_Pistol();
        }
        else if (rQ == 2)
        {
            return new Inventory_UMPSub();
        }
        else if (rQ == 3)
        {
            return new Inventory_AKG();
        }
        else if (rQ == 4)
        {
            return new Inventory_Uzi();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomScope()
    {
        int rQ = Random.Range(0, 6);

        if (rQ == 0)
        {
            return new Inventory_RedDotScope();

        }
        else if (rQ == 1)
        {
            return new Inventory_RedDotScope();

        }
        else if (rQ == 2)
        {
            return new Inventory_HolographicScope();

        }
        else if (rQ == 3)
        {
            return new Inventory_HolographicScope();

        }
        else if (rQ == 4)
        {
            return new Inventory_HolographicScope();
        }
        else if (rQ == 5)
        {
            return new Inventory_4xScope();

        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomVest()
    {
        int rQ = Random.Range(0, 2);

        if (rQ == 0)
        {
            return new Inventory_ArmorVestL1();
        }
        else if (rQ == 1)
        {
            return new Inventory_ArmorVestL2();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomHelmet()
    {
        int rQ = Random.Range(0, 2);

        if (rQ == 0)
        {
            return new Inventory_HelmetL1();
        }
        else if (rQ == 1)
        {
            return new Inventory_HelmetL2();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomTool()
    {
        int rQ = Random.Range(0, 11);

        if (rQ == 0)
        {
            return new Inventory_StoneHatchet();
        }
        else if (rQ == 1)
        {
            return new Inventory_IronHatchet();
        }
        else if (rQ == 2)
        {
            return new Inventory_SteelHatchet();
        }
        else if (rQ == 3)
        {
            return new Inventory_StoneHammer();
        }
        else if (rQ == 4)
        {
            return new Inventory_IronHammer();
        }
        else if (rQ == 5)
        {
            return new Inventory_SteelHammer();
        }
        else if (rQ == 6)
        {
            return new Inventory_StonePickaxe();
        }
        else if (rQ == 7)
        {
            return new Inventory_IronPickaxe();
        }
        else if (rQ == 8)
        {
            return new Inventory_SteelPickaxe();
        }
        else if (rQ == 9)
        {
            return new Inventory_IronMachete();
        }
        else if (rQ == 10)
        {
            return new Inventory_SteelMachete();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomDeployable()
    {
        int rQ = Random.Range(0, 5);

        if (rQ == 0)
        {
            return new Inventory_Anvil();
        }
        else if (rQ == 1)
        {
            return new Inventory_Forge();
        }
        else if (rQ == 2)
        {
            return new Inventory_WoodenFoundation();
        }
        else if (rQ == 3)
        {
            return new Inventory_Firepit();
        }
        else if (rQ == 4)
        {
            return new Inventory_TikiTorch();
        }
        else
        {
            return new Inventory_Empty();
        }
    }

    private static Inventory_Item FindRandomMaterial()
    {
        int rQ = Random.Range(0, 13);

        if (rQ == 0)
        {
            return new Inventory_Torch();
        }
        else if (rQ == 1)
        {

            Inventory_Item item = new Inventory_IronOre();
            item.ItemAmount = 5;
            return item;
        }
        else if (rQ == 2)
        {
            Inventory_Item item = new Inventory_IronIngot();
            item.ItemAmount = 3;
            return item;

        }
        else if (rQ == 3)
        {
            Inventory_Item item = new Inventory_SteelOre();
            item.ItemAmount = 5;
            return item;
        }
        else if (rQ == 4)
        {
            Inventory_Item item = new Inventory_SteelIngot();
            item.ItemAmount = 3;
            return item;

        }
        else if (rQ == 5)
        {
            Inventory_Item item = new Inventory_AnimalHide();
            item.ItemAmount = 5;
            return item;

        }
        else if (rQ == 6)
        {
            return new Inventory_SteelMacheteBlade();
        }
        else if (rQ == 7)
        {
            Inventory_Item item = new Inventory_Coal();
            item.ItemAmount = 5;
            return item;

        }
        else if (rQ == 8)
        {
            return new Inventory_SteelPickaxe();

        }
        else if (rQ == 9)
        {
            return new Inventory_IronMachete();

        }
        else if (rQ == 10)
        {
            return new Inventory_SteelMachete();

        }
        else if (rQ == 11)
        {
            Inventory_Item item = new Inventory_WoodLogs();

            item.ItemAmount = 10;
            return item;
        }
        else if (rQ == 12)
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
