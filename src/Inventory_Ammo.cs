/*
 * Defines the stackable, non-consumable, non-degradable ammo item with ID 170, whose ammo type is
 * Bullet.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Ammo : Inventory_Item 
{

	// Use this for initialization
	public Inventory_Ammo() : base()
	{
		ItemID = 170;
        ItemName = "Ammo";
        PluralName = "Ammo";
        ItemDescription = "Ammo for guns.";

        ItemMainUsageButton = string.Empty;

        ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Guns/ammo", typeof(Texture2D));

        ItemIsStackable = true;
        ItemAmount = 1;
        ItemConsumable = false;
        ItemDegradable = false;
        ItemMaxHealth = 0;
        CurrentHealth = 0;
        ItemWearable = false;

		// It gets no inventory category; ItemAmmoType marks it as ammunition instead.
		InventoryItemTypeObject = InventoryItemType.None;

		ItemAmmoType = InventoryAmmoType.Bullet;
	}
}
