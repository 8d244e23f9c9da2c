/*
 * Defines the holographic scope as one non-stackable inventory item with no health or wear.
 */
using UnityEngine;

public class Inventory_HolographicScope : Inventory_Item {

	public Inventory_HolographicScope() {
		ItemID = 182;
		// This text equals the entry that all four gun constructors add to ScopesAllowed.
		ItemName = "Holographic scope";
		PluralName = "Holographic scope";
		ItemDescription = "Holographic scope";
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Scopes/holographicSight", typeof(Texture2D));
		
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
