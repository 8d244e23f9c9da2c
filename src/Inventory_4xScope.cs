/*
 * Defines the 4x scope as one non-stackable inventory item with no health or wear.
 */
using UnityEngine;

public class Inventory_4xScope : Inventory_Item {

	public Inventory_4xScope() {
		ItemID = 183;
		// This text equals the entry that the hunting rifle and UMP constructors add to
		// ScopesAllowed.
		ItemName = "4x scope";
		PluralName = "4x scope";
		ItemDescription = "4x scope";
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Scopes/4xScope", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		ExperienceGainAmount = 48;
		ItemConsumable = false;
		ItemDegradable = false;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
	}
	
	public override void setAnimParam () {
		animParam = 1.0f;
	}
} //END of class
