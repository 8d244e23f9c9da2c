/*
 * Builds the empty-slot item, with id 0 and a transparent texture. It carries punching and kicking
 * animations and a 0.9 fire time for both. Its animParam is picked at random as -1 or 1, both in
 * the constructor and on every setAnimParam call.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Inventory_Empty : Inventory_Item
{
	public Inventory_Empty ()
	{
		this.ItemID = 0;
		this.ItemName = "empty";
		this.ItemDescription = string.Empty;
		this.ItemMainUsageButton = string.Empty;
		this.ItemTexture = (Texture2D)Resources.Load ("Images/UI/Transparent",typeof(Texture2D));
		this.ItemIsStackable = false;
		this.ItemAmount = 1;

		this.ItemConsumable = false;
		this.ItemMaxHealth = 0;
		this.CurrentHealth = 0;
		this.ItemWearable = true;
		this.WeaponAnimationState = "Punching";
		this.WeaponSecondaryAnimationState = "Kicking";
		this.fireTime = 0.9f;
		this.secondaryFireTime = 0.9f;

		// Random.value lies in 0..1, so a draw below 0.5 gives -1 and any other draw gives 1; for
		// example, 0.3 gives -1 and 0.5 gives 1.
		if(UnityEngine.Random.value < 0.5f)
		{
			this.animParam = -1.0f;
		}
		else
		{
			this.animParam = 1.0f;
		}

		this.TagsUsableWith.Add ("enemy");
		this.TagsUsableWith.Add ("OtherPlayer");
	}

	/// <summary>
	/// Each call draws again, so consecutive calls may keep animParam's sign or flip it.
	/// </summary>
	public override void setAnimParam()
	{
		if(UnityEngine.Random.value < 0.5f)
		{
			this.animParam = -1.0f;
		}
		else
		{
			this.animParam = 1.0f;
		}
	}
}
