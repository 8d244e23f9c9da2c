/*
 * Defines the craftable apple pie (ID 9) in the Consumables tab, made from one wheat and two
 * apples, with CraftTimePer set to 3.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_ApplePie : Inventory_Item
{
	// Use this for initialization
	public Inventory_ApplePie() : base()
	{
		ItemID = 9;
		ItemName = "Apple Pie";
		PluralName= "Apple Pies";
		ItemDescription = "Healthy and delicious.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load("Images/Consumables/apple-pie", typeof(Texture2D));
        ItemIsStackable = true;
        ItemAmount = 1;

        // Not going to be in the usage section
        ItemConsumable = false;

		ItemDegradable = false;
        ItemMaxHealth = 75;
        CurrentHealth = 75;
		ItemWearable = false;

        ItemCraftable = true;
        CraftTimePer = 3f;
        CraftingTabType = "Consumables";

        // Building a pie also builds one wheat and one apple item, and each of them loads its own
        // texture. ItemsNeededToCraft must already exist or Add throws.
        Inventory_Wheat wheatIng = new Inventory_Wheat();
        wheatIng.ItemAmount = 1;

        Inventory_Apple appleIng = new Inventory_Apple();
        appleIng.ItemAmount = 2;

        ItemsNeededToCraft.Add(wheatIng);
        ItemsNeededToCraft.Add(appleIng);
    }
}
