/*
 * Defines the first aid kit as a stackable consumable of type FirstAid, with a HungerHealAmount of
 * 70 and a TimeToUse of 7.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_FirstAidKit : Inventory_Item
{
	public Inventory_FirstAidKit ()
	{
		this.ItemID = 178;
		this.ItemName = "First aid kit";
		this.PluralName = "First aid kit";
		this.ItemDescription = "Healing health kit.";
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/firstAid",typeof(Texture2D));
		this.ItemIsStackable = true;
		this.ItemAmount = 1;

		this.ItemDegradable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = false;

		// No ExperienceGainAmount or recipe is set here, so those fields keep whatever the base
		// class gives them.
		this.InventoryItemTypeObject = InventoryItemType.FirstAid;
		this.ItemConsumable = true;
		this.HungerHealAmount = 70;
		this.TimeToUse = 7.0f;
	}
}
