/*
 * Defines the red dot scope as one non-stackable inventory item with no health or wear.
 */
using UnityEngine;

public class Inventory_RedDotScope : Inventory_Item {

	public Inventory_RedDotScope() {
		ItemID = 181;
		// Every gun constructor here adds this exact text to its ScopesAllowed list.
		ItemName = "Red dot scope";
		PluralName = "Red dot scope";
		ItemDescription = "Red dotted scope";
		ItemMainUsageButton = string.Empty;
		
		ItemTexture = (Texture2D)Resources.Load("Images/Equippables/Scopes/redDotSight", typeof(Texture2D));
		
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
