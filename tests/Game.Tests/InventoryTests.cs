/*
 * Drives the inventory interface of the match scene through clicks on named GUI objects and checks
 * the stored results. The player's inventory is a comma-separated string of sixteen
 * "id;amount;value" entries in MultiplayerMemory.PlayerInventory, with "0;1;0" as the empty slot.
 * Tests seed it through World and Inv and read entries back through Slot. Panel changes are
 * checked through MainMenuManager's panel and window strings. Timed jobs keep unix-second finish
 * times in ClientMemory, which tests move into the past rather than wait out. Stations are built
 * in front of the player by InFront and used through WeaponController.TryInteract.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs I1–I5: the inventory panel and hotbar, containers, crafting, smithing, and the forge and fire stations
/// (water: WorldTests), in the match scene the example builds (its HUD, player, weapon controller and windows).</summary>
public class InventoryTests : GameTest {

	/// <summary>
	/// Both fields are set by the scene callback in World and stay null until the scene has loaded.
	/// </summary>
	GameObject manager, player;

	// ---------- scene ----------

	/// <summary>The match scene (build index 3) without its world objects, with the given player inventory; in a
	/// Photon room when asked.</summary>
	void World (string inventory, bool inRoom = false) {
		Host.RegisterScene ("LOBBY", 3, delegate {
			GameScene scene = Scenes.Match ();
			manager = scene.Manager;
			player = scene.Player;
		});
		// Joining first means the scene loads already inside a room.
		if (inRoom) JoinRoom ();
		Host.LoadScene ("LOBBY");
		// The inventory is written after the load call but before the start-up frames, and those
		// frames display the seeded string.
		MultiplayerMemory.instance.PlayerInventory = Inv (inventory);
		Host.Step (3);
	}

	/// <summary>A player inventory string: the slots given, the rest of the 16 empty.</summary>
	static string Inv (string slots) {
		// An empty string must give no slots, because Split on "" would return one empty entry.
		// The rest are padded with "0;1;0" up to 16: "7;5;0" becomes that entry followed by 15
		// empty ones. More than 16 entries makes Repeat's count negative, and it throws.
		string[] s = slots == "" ? new string[0] : slots.Split (',');
		return string.Join (",", s.Concat (Enumerable.Repeat ("0;1;0", 16 - s.Length)));
	}

	/// <summary>
	/// Reads the current inventory string afresh on each call, so it reflects every change made
	/// since.
	/// </summary>
	static string Slot (int n) { return ((string)MultiplayerMemory.instance.PlayerInventory).Split (',') [n]; }
	static string Chat () { return GameObject.Find ("ChatText").GetComponent<UnityEngine.UI.Text> ().text; }
	static void ClickOn (string name) { Click (GameObject.Find (name)); }
	/// <summary>
	/// Finds the child by path under the object carrying the tag, so buttons sharing a name in
	/// different panels are told apart.
	/// </summary>
	static void ClickOn (string tag, string name) { Click (GameObject.FindWithTag (tag).transform.Find (name).gameObject); }
	static GameObject Cell (string panelTag, string side, int n) { return GameObject.FindWithTag (panelTag).transform.Find (side + "/Cell " + n).gameObject; }
	MainMenuManager Manager { get { return manager.GetComponent<MainMenuManager> (); } }

	// ---------- I1 inventory ----------

	[Fact]
	public void DetailsOpenedWithNothingSelectedShowTheEmptyItem () {
		World ("7;5;0");
		Manager.ToggleWindowPanel (string.Empty, "ItemDetails InventoryRight", string.Empty, string.Empty);
		Host.Step (2);
		// Details opened with no selection show Inventory_Empty's name.
		Assert.Equal (new Inventory_Empty ().ItemName, Shown ("ItemDetailsNameText"));
	}

	[Fact]
	public void TheInventoryPanelShowsTheSlotsAndACellIsSelectedMergedIntoAnotherAndDropped () {
		World ("3;1;1500,7;5;0,7;3;0");
		ClickOn ("InventoryButton");
		Assert.Equal ("5", Shown ("CellText1"));
		Assert.Equal ("3", Shown ("CellText2"));
		// Cell 0 holds a single item, and no amount is shown for it.
		Assert.Equal ("", Shown ("CellText0"));
		GameObject bar = GameObject.FindWithTag ("InventoryPanel").GetComponent<PlayerInventoryPrefab> ().itemHealthBars [0];
		Assert.True (bar.activeSelf);
		// The third field drives the health bar: 1500 shows it at half of the full 0.0491675 x
		// scale.
		Assert.Equal (0.5f * 0.0491675f, bar.transform.Find ("CellHealthBar").localScale.x, 5);

		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("ItemDetails InventoryRight", Manager.RightPanelString);
		Assert.Equal ("Log", Shown ("ItemDetailsNameText"));
		Assert.Equal ("5", Shown ("ItemDetailsAmountText"));
		// A second click on the selected cell closes the details and brings back Crafting. A third
		// click opens them again.
		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("Crafting", Manager.RightPanelString);
		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("Move", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 0/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 0");
		Assert.True (GameObject.FindWithTag ("InventoryPanel").GetComponent<PlayerInventoryPrefab> ().MovingCellsParent.activeSelf);
		// Move followed by a click on another cell of the same item merges the stacks: 5 + 3 = 8
		// in slot 2, and slot 1 is emptied.
		Click (Cell ("InventoryPanel", "LeftSidePanel", 2));
		Assert.Equal ("8", Shown ("CellText2"));
		Assert.Equal ("", Shown ("CellText1"));
		Assert.Equal ("0;1;0", Slot (1));
		Assert.Equal ("7;8;0", Slot (2));

		Assert.Equal ("Drop", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		// Drop asks first through an overlap confirmation window that names the amount and the
		// item.
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Equal ("ConfirmDropItem", Manager.OverlapWindowString);
		Assert.Equal ("Are you sure you would like to drop 8 x Log", GameObject.FindWithTag ("OverlapConfirmWindow").GetComponent<ConfirmDropItemPrefab> ().DescriptionText.text);
		ClickOn ("OverlapConfirmButton");
		Assert.Equal ("0;1;0", Slot (2));
		Assert.Contains ("You dropped 8 Wooden Logs.", Chat ());
		GameObject dropped = UnityEngine.Object.FindObjectsOfType<Item_Crate> ().Single ().gameObject;
		Assert.StartsWith ("ItemDropBox_", dropped.name);
		// Confirming spawns one networked drop box. Its instantiation data begins with the dropped
		// entry, followed by empty slots.
		Assert.StartsWith ("7;8;0,0;1;0", (string)dropped.GetComponent<PhotonView> ().instantiationData [0]);
		Assert.Equal ("", Manager.OverlapWindowString);
		Assert.Equal ("Crafting", Manager.RightPanelString);
	}

	[Fact]
	public void TheHotbarCellOrTheScrollWheelChoosesTheHeldItem () {
		World ("3;1;1500,7;5;0,32;1;3000");
		Transform hand = player.transform.Find ("WeaponHolder");
		// Slot 0 is selected on load, so the hatchet starts out in hand.
		Assert.True (hand.Find ("Stone Hatchet").gameObject.activeSelf);
		Assert.Equal ("Stone Hatchet", Shown ("MainSelectedItemNameText"));
		Assert.Equal ("5", Shown ("ConstantCellText1"));
		// The main item bar uses the same third-field scale: 3000 fills half of it.
		Assert.Equal (0.5f * 0.0491675f, GameObject.Find ("ConstantInventory").GetComponent<ConstantInventoryPrefab> ().MainItemHealthBar.transform.Find ("CellHealthBar").localScale.x, 5);

		ClickOn ("ConstantCell 2");
		Assert.Equal (2, ClientMemory.GetInt ("SelectedConstantInventoryCellNum"));
		Assert.True (hand.Find ("Stone hammer").gameObject.activeSelf);
		Assert.False (hand.Find ("Stone Hatchet").gameObject.activeSelf);
		ClickOn ("ConstantCell 1");
		Assert.Equal ("Log", Shown ("MainSelectedItemNameText"));
		// A log can be selected but is not a hand item, so the weapon controller holds "empty".
		Assert.Equal ("empty", WeaponController.instance.CurrentItem.ItemName);

		Host.SetAxis ("Mouse ScrollWheel", 0.1f);
		Host.Step ();
		Host.Step ();
		Host.SetAxis ("Mouse ScrollWheel", 0f);
		Host.Step ();
		// Two frames of upward scrolling move the selection from cell 1 to cell 7, an empty cell,
		// so no name is shown.
		Assert.Equal (7, ClientMemory.GetInt ("SelectedConstantInventoryCellNum"));
		Assert.Equal ("", Shown ("MainSelectedItemNameText"));
	}

	[Fact]
	public void AHelmetIsWornFromTheDetailsAndTakenOffInTheEquipView () {
		World ("176;1;0");
		GameObject helmet = player.transform.Find ("PlayerVisuals/ClothingHolder/Helmet L1").gameObject;
		ClickOn ("InventoryButton");
		Click (Cell ("InventoryPanel", "LeftSidePanel", 0));
		Assert.Equal ("Wear", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 2/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 2");
		// Wear moves the whole entry into equip slot 0, empties the inventory slot and shows the
		// helmet.
		Assert.Equal ("176;1;0", ((string)MultiplayerMemory.instance.PlayerEquip).Split (',') [0]);
		Assert.Equal ("0;1;0", Slot (0));
		Assert.True (helmet.activeSelf);
		Assert.Equal ("Crafting", Manager.RightPanelString);

		ClickOn ("EquipPanelBtn");
		Assert.Equal ("equip", ClientMemory.GetString ("CraftOrEquipPanel"));
		Assert.NotNull (GameObject.Find ("EquipCellItemImage 0").GetComponent<GUITexture> ().texture);
		ClickOn ("EquipCell 0");
		Assert.Equal ("ItemDetails Equip", Manager.LeftPanelString);
		Assert.Equal ("Helmet L1", GameObject.FindWithTag ("EquipItemDetailsPanel").GetComponent<EquipItemDetailsPrefab> ().NameText.GetComponent<GUIText> ().text);
		ClickOn ("TakeOffButton");
		// Take off reverses this: the entry returns to slot 0, the equip slot empties and the
		// helmet hides.
		Assert.Equal ("176;1;0", Slot (0));
		Assert.Equal ("0;1;0", ((string)MultiplayerMemory.instance.PlayerEquip).Split (',') [0]);
		Assert.False (helmet.activeSelf);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
	}

	[Fact]
	public void UseWearsAnItemDownToItsReusableFormOrBreaksIt () {
		World ("43;1;5,32;1;100");
		// Five uses, each waited out for 1.1 s, wear the value from 5 to 0, and the item becomes
		// its reusable form, 42.
		for (int i = 0; i < 5; i++) { WeaponController.instance.TriggerObject (true); Host.Wait (1.1f, 0.25f); }
		Assert.Equal ("42;1;0", Slot (0));
		ClickOn ("ConstantCell 1");
		InFront (Scenes.AnvilObject);
		// An anvil use costs the hammer 150 (3000 to 2850 in the smithing test). With only 100
		// left, it breaks, and its slot is emptied.
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("0;1;0", Slot (1));
		Assert.Contains ("Your item has broke.", Chat ());
	}

	// ---------- I2 containers ----------

	/// <summary>A world object, built where it stands, in front of the player, touched by its hit collider.</summary>
	static GameObject InFront (Func<Vector3, GameObject> build) {
		GameObject go = null;
		// 1.2 ahead puts the object inside the hit collider's reach. The two frames let the
		// collider register it before the action is sent.
		Host.Build (delegate { go = build (new Vector3 (0, 0, 1.2f)); });
		Host.Step (2);
		return go;
	}

	/// <summary>The match with the inventory given and a station in front of the player, touched with the action.</summary>
	GameObject UseStation (string inventory, Func<Vector3, GameObject> station) {
		World (inventory);
		GameObject go = InFront (station);
		WeaponController.instance.TryInteract (true);
		return go;
	}

	/// <summary>
	/// Container contents are read from the first instantiation datum each time, so changes made by
	/// the game are seen without reloading.
	/// </summary>
	static string Contents (GameObject crate) { return (string)crate.GetComponent<PhotonView> ().instantiationData [0]; }

	[Fact]
	public void ACrateIsFilledOnceWithRandomLootIsBusyForTheOthersAndItsItemsAreTakenOneAndAll () {
		World ("", true);
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		GameObject crate = InFront (Scenes.CrateObject);
		// The seed is fixed before the first interaction, which is when the crate fills itself, so
		// the loot comes out the same on every run.
		UnityEngine.Random.seed = 14;
		WeaponController.instance.TryInteract (true);
		InworldItem crateItem = crate.GetComponent<InworldItem> ();
		Assert.True (crateItem.IsPopulated);
		Assert.True (crateItem.IsBeingUsed);
		// Opening the crate marks it busy for the other players through SetObjectBusyStatus with a
		// true flag.
		Assert.Contains (PhotonHost.SentRpcs, r => r.To == bob && r.Method == "SetObjectBusyStatus" && (bool)r.Args [1]);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		Assert.Equal ("ItemInventory", Manager.RightPanelString);
		string[] loot = Contents (crate).Split (',');
		// Only the non-empty entries are compared, and they are sorted, since the slot positions
		// are not fixed.
		Assert.Equal (new[] { "17;1;0", "44;5;0" }, loot.Where (e => e != "0;1;0").OrderBy (e => e));
		int hides = Array.IndexOf (loot, "44;5;0");
		Host.Step ();
		// The loot's position is found first, so the matching crate cell can be checked and
		// clicked.
		Assert.Equal ("5", Shown ("ItemInventory_CellText" + hides));

		Click (Cell ("ItemInventoryPanel", "RightSidePanel", hides));
		Assert.Equal ("ItemDetails InventoryLeft", Manager.LeftPanelString);
		Assert.Equal ("Take", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		// Take moves the entry into the first empty inventory slot and empties that crate slot.
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Equal ("44;5;0", Slot (0));
		Assert.Equal ("0;1;0", Contents (crate).Split (',') [hides]);
		Assert.Equal ("Inventory", Manager.LeftPanelString);

		ClickOn ("TakeAllButton");
		Assert.Equal ("17;1;0", Slot (1));
		Assert.All (Contents (crate).Split (','), e => Assert.Equal ("0;1;0", e));
		// Take all moves whatever is left, here into slot 1. Once the crate is empty, its button
		// hides.
		Assert.False (GameObject.FindWithTag ("ItemInventoryPanel").GetComponent<ItemInventoryPrefab> ().TakeAllButtonObject.activeSelf);

		ClickOn ("Button_Config_Window");
		Assert.Equal ("", Manager.RightPanelString);
		// Closing the window frees the crate and clears the colliding object.
		Assert.False (crateItem.IsBeingUsed);
		Assert.Null (GameObject.Find ("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		player.transform.position = new Vector3 (0, 0, -5);
		Host.Step (2);
		player.transform.position = Vector3.zero;
		// The player steps 5 away and back, so the hit collider touches the crate anew and it can
		// be opened again.
		Host.Step (2);
		WeaponController.instance.TryInteract (true);
		Assert.True (crateItem.IsBeingUsed);
		// Reopening does not refill the crate; it stays empty.
		Assert.All (Contents (crate).Split (','), e => Assert.Equal ("0;1;0", e));
	}

	[Fact]
	public void StoreMovesAnItemKnownOnlyByItsIdIntoTheChestAndAFullChestKeepsBoth () {
		World ("82;1;0,11;4;0");
		GameObject chest = InFront (delegate (Vector3 at) {
			GameObject placed = Make ("Wooden chest_7", typeof (BoxCollider), typeof (InworldItem), typeof (PhotonView), typeof (Item_Crate));
			placed.GetComponent<InworldItem> ().ItemName = "Wooden chest";
			placed.transform.position = at;
			return placed;
		});
		// Fifteen filled entries and one empty last slot leave exactly one place to store into.
		chest.GetComponent<PhotonView> ().instantiationData = new object[] { string.Join (",", Enumerable.Repeat ("1;1;0", 15)) + ",0;1;0" };
		Transform hand = player.transform.Find ("WeaponHolder/Club");
		Assert.True (hand.gameObject.activeSelf);
		WeaponController.instance.TryInteract (true);
		Click (Cell ("InventoryPanel", "LeftSidePanel", 0));
		Assert.Equal ("Store", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		// Store puts the held club into the chest's only free slot, index 15, and empties
		// inventory slot 0.
		Assert.Equal ("82;1;0", Contents (chest).Split (',') [15]);
		Assert.Equal ("0;1;0", Slot (0));
		Assert.Equal ("ItemInventory", Manager.RightPanelString);

		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		// With the chest full, the stones are refused and stay in the inventory.
		Assert.Contains ("You can not store this item here.  No empty slots.", Chat ());
		Assert.Equal ("11;4;0", Slot (1));
		Assert.DoesNotContain ("11;", Contents (chest));

		ClickOn ("Button_Config_Window");
		ClickOn ("Button_Config_Window");
		Assert.Equal ("", Manager.LeftPanelString);
		// Two closes return the left panel to nothing. The club is no longer held, since slot 0 is
		// now empty.
		Assert.False (hand.gameObject.activeSelf);
	}

	// ---------- I3 crafting ----------

	/// <summary>The clock moves on: the running job's finish time is now past.</summary>
	static void FinishTimePasses (string key) { ClientMemory.Set (key, TimeFunctions.GetUnixTimestamp () - 1); }

	/// <summary>The running job's time passes: it is done (-1) and the progress panel's button, now Take, takes it.</summary>
	static void FinishAndTake (string finishKey, string progressTag, string takeButton) {
		FinishTimePasses (finishKey);
		Host.Step ();
		// One frame lets the game see the job as done, marked -1. Taking it resets the key to 0.
		Assert.Equal (-1, ClientMemory.GetInt (finishKey));
		Assert.Equal ("Take", Label (progressTag, takeButton + "/Label"));
		ClickOn (takeButton);
		Assert.Equal (0, ClientMemory.GetInt (finishKey));
	}

	static string Label (string tag, string path) { return GameObject.FindWithTag (tag).transform.Find (path).GetComponent<GUIText> ().text; }

	[Fact]
	public void ARecipeIsChosenCraftedInTheChosenQuantityAndTakenFromThePanel () {
		World ("82;1;0,7;10;0");
		ClickOn ("InventoryButton");
		ClickOn ("CraftTab 2");
		ClickOn ("CraftItem 2");
		Assert.Equal ("ItemDetails Craft", Manager.LeftPanelString);
		CraftingItemDetailsPrefab details = GameObject.FindWithTag ("CraftingItemDetailsPanel").GetComponent<CraftingItemDetailsPrefab> ();
		Assert.Equal ("Wooden wall", details.NameText.GetComponent<GUIText> ().text);
		Assert.Equal ("5 Log", Shown ("RecipeText 0"));
		ClickOn ("AddQuantity");
		ClickOn ("AddQuantity");
		// Quantity starts at 1, and each unit of a Wooden wall needs 5 Log. The 10 logs afford 2,
		// so the second AddQuantity leaves the count at 2.
		Assert.Equal ("2", details.CraftQuantityButton.GetComponent<GUIText> ().text);
		Assert.Equal ("10 Log", Shown ("RecipeText 0"));
		ClickOn ("CraftItemDetailsButton Craft");
		// Starting the craft takes all 10 logs at once, empties slot 1, and records the job as id
		// 27 with amount 2.
		Assert.Equal ("0;1;0", Slot (1));
		Assert.StartsWith ("27;2;", ClientMemory.GetString ("CurrentCraftingItem"));
		Assert.InRange (ClientMemory.GetInt ("CraftingFinishTime") - DateTimeOffset.UtcNow.ToUnixTimeSeconds (), 5, 6);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		CraftingProgressPrefab progress = GameObject.FindWithTag ("CraftingProgressPanel").GetComponent<CraftingProgressPrefab> ();
		Assert.Equal ("Wooden wall", progress.ItemNameCrafting.GetComponent<GUIText> ().text);
		Assert.Equal ("2", progress.ItemAmountCrafting.GetComponent<GUIText> ().text);
		Assert.False (progress.TakeButtonObject.activeSelf);
		// A running craft also shows the HUD crafting widget.
		Assert.True (GameObject.Find ("GameCrafting").GetComponent<GameCraftingWidget> ().WidgetHolder.activeSelf);

		FinishAndTake ("CraftingFinishTime", "CraftingProgressPanel", "CraftTakeButton");
		Assert.StartsWith ("27;2;", Slot (1));
		Assert.Contains ("Successfully took crafted 2 Wooden walls.", Chat ());
		Assert.True (GameObject.FindWithTag ("CraftPanel").GetComponent<CraftingPanelPrefab> ().CraftSelectionObject.activeSelf);
		// Taking the finished craft returns the panel to recipe selection and hides the widget.
		Assert.False (GameObject.Find ("GameCrafting").GetComponent<GameCraftingWidget> ().WidgetHolder.activeSelf);
	}

	[Fact]
	public void AFoundationTakesStonesAndLogsAndACraftNoLongerAffordedTakesNothing () {
		World ("11;60;0,7;15;0");
		ClickOn ("InventoryButton");
		ClickOn ("CraftTab 2");
		ClickOn ("CraftItem 0");
		Assert.Equal ("20 Stone", Shown ("RecipeText 0"));
		Assert.Equal ("5 Log", Shown ("RecipeText 1"));
		ClickOn ("AddQuantity");
		ClickOn ("CraftItemDetailsButton Craft");
		// One AddQuantity makes 2 foundations at 20 Stone and 5 Log each: stone 60 to 20, logs 15
		// to 5.
		Assert.Equal ("11;20;0", Slot (0));
		Assert.Equal ("7;5;0", Slot (1));
		FinishAndTake ("CraftingFinishTime", "CraftingProgressPanel", "CraftTakeButton");

		// The tab still lists three foundations; two are chosen, but the ingredients for one are left.
		ClickOn ("CraftItem 0");
		ClickOn ("AddQuantity");
		ClickOn ("CraftItemDetailsButton Craft");
		// The stale count allowed 2, but only one is affordable. The craft takes nothing, and the
		// details stay open.
		Assert.Equal ("11;20;0", Slot (0));
		Assert.Equal ("7;5;0", Slot (1));
		Assert.Equal ("ItemDetails Craft", Manager.LeftPanelString);

		// The tab chosen again counts one, and the open details take that as the most.
		ClickOn ("CraftTab 2");
		ClickOn ("CraftItem 0");
		ClickOn ("AddQuantity");
		Assert.Equal ("1", GameObject.FindWithTag ("CraftingItemDetailsPanel").GetComponent<CraftingItemDetailsPrefab> ().CraftQuantityButton.GetComponent<GUIText> ().text);
	}

	[Fact]
	public void TheHudWidgetCountsDownARunningCraftAndTakesItOnlyOnceItIsDone () {
		// A running craft is written before the scene loads, so the widget picks it up on start:
		// 30 s left of a 60 s total.
		ClientMemory.Set ("CurrentCraftingItem", "140;2;0");
		ClientMemory.Set ("CraftingFinishTime", TimeFunctions.GetUnixTimestamp () + 30);
		ClientMemory.Set ("CraftingTotalTime", 60);
		World ("");
		GameCraftingWidget widget = GameObject.Find ("GameCrafting").GetComponent<GameCraftingWidget> ();
		Assert.True (widget.WidgetHolder.activeSelf);
		string left = widget.ItemTimeLeftTextObject.GetComponent<GUIText> ().text;
		Assert.InRange (left, "00:00:29", "00:00:30");
		// The bar is the time left shown over the 60 s total (the clock may have ticked once since the craft was set).
		Assert.Equal (int.Parse (left.Substring (6)) / 60f * 0.01116925f, widget.PivotBarObject.transform.localScale.x, 4);
		ClickOn ("CraftingWidgetTake");
		// Take does nothing before the finish time.
		Assert.Equal ("0;1;0", Slot (0));

		FinishTimePasses ("CraftingFinishTime");
		Host.Step ();
		Assert.Equal ("Take  (F)", widget.TakeTextObject.GetComponent<GUIText> ().text);
		ClickOn ("CraftingWidgetTake");
		Assert.Equal ("140;2;0", Slot (0));
		Assert.Contains ("Successfully took crafted 2 Cloth.", Chat ());
		Assert.False (widget.WidgetHolder.activeSelf);
		// Once done, the take gives the crafted entry, hides the widget and clears the stored
		// craft.
		Assert.Equal ("", ClientMemory.GetString ("CurrentCraftingItem"));
	}

	// ---------- I4 smithing ----------

	[Fact]
	public void TheAnvilOpensSmithingOnlyWithAHammerHeldAndASmithedPartIsTaken () {
		UseStation ("82;1;0,32;1;3000,22;2;0", Scenes.AnvilObject);
		// The club in slot 0 is held, so the anvil refuses and no panel opens.
		Assert.Contains ("You must be wearing a hammer to use this.", Chat ());
		Assert.Equal ("", Manager.RightPanelString);

		ClickOn ("ConstantCell 1");
		Host.Wait (1f);
		WeaponController.instance.TryInteract (true);
		// After selecting the hammer and waiting 1 s, using the anvil costs the hammer 150 and
		// opens Smithing.
		Assert.Equal ("32;1;2850", Slot (1));
		Assert.Equal ("Smithing", Manager.RightPanelString);
		Host.Step (2);
		ClickOn ("SmithItem 1");
		Assert.Equal ("ItemDetails Smith", Manager.LeftPanelString);
		Assert.Equal ("Iron hammer head", GameObject.FindWithTag ("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab> ().NameText.GetComponent<GUIText> ().text);
		Assert.Equal ("1 Iron ingot", Shown ("RecipeText 0"));
		ClickOn ("SmithItemDetailsButton Smith");
		// One Iron hammer head costs one ingot (2 to 1). Its finish time is set 4–5 s ahead.
		Assert.Equal ("22;1;0", Slot (2));
		Assert.InRange (ClientMemory.GetInt ("SmithingFinishTime") - TimeFunctions.GetUnixTimestamp (), 4, 5);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		Assert.False (GameObject.FindWithTag ("SmithingProgressPanel").GetComponent<SmithingProgressPrefab> ().TakeButtonObject.activeSelf);

		FinishAndTake ("SmithingFinishTime", "SmithingProgressPanel", "SmithTakeButton");
		// The smithed part goes to slot 3, the first empty slot.
		Assert.Equal ("29;1;0", Slot (3));
		Assert.Contains ("Successfully smithed 1 Iron hammer head.", Chat ());
		Assert.True (GameObject.FindWithTag ("SmithPanel").GetComponent<SmithingPanelPrefab> ().SmithSelectionObject.activeSelf);
	}

	[Fact]
	public void ASmithThatFailsOnAStaleCountThenReopenedFromTheRecountedTabHidesSmith () {
		UseStation ("82;1;0,32;1;3000,22;1;0", Scenes.AnvilObject);
		ClickOn ("ConstantCell 1");
		Host.Wait (1f);
		WeaponController.instance.TryInteract (true);
		Host.Step (2);
		ClickOn ("SmithItem 1");
		ClickOn ("SmithItemDetailsButton Smith");
		FinishAndTake ("SmithingFinishTime", "SmithingProgressPanel", "SmithTakeButton");

		// The details still show the old count, so Smith is tried with no ingot left. It fails and
		// the details stay open.
		ClickOn ("SmithItem 1");
		ClickOn ("SmithItemDetailsButton Smith");
		Assert.Equal ("ItemDetails Smith", Manager.LeftPanelString);
		ClickOn ("SmithTab 0");
		ClickOn ("SmithItem 1");
		// Reopening from the tab counts the ingots again and hides the Smith button.
		Assert.False (GameObject.FindWithTag ("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab> ().SmithStartButton.activeSelf);
	}

	// ---------- I5 stations ----------

	[Fact]
	public void TheForgeSmeltsTheHeldOreTheIngotIsTakenInItsWindowAndIsLostAfterIt () {
		GameObject forge = UseStation ("21;2;0", Scenes.ForgeObject);
		Assert.Contains ("You started to smelt Iron ore..", Chat ());
		// The held ore is smelted one at a time: one of the two is taken at once.
		Assert.Equal ("21;1;0", Slot (0));
		Host.Wait (1.2f);
		Assert.Contains ("Iron ore has been smelted.", Chat ());
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You take Iron ingot.", Chat ());
		Assert.Equal ("22;1;0", Slot (1));
		// Once the ingot is taken the forge is no longer busy, and it goes into slot 1.
		Assert.False (forge.GetComponent<Forge_Smelt> ().checkIfBusy ());

		Host.Wait (1.1f);
		WeaponController.instance.TryInteract (true);
		// A second use smelts the last ore, which empties slot 0.
		Assert.Equal ("0;1;0", Slot (0));
		Host.Wait (64f, 1f);
		Assert.Contains ("Your Iron ore has melted.", Chat ());
		Assert.False (forge.GetComponent<Forge_Smelt> ().checkIfBusy ());
		// That ingot is never taken, so after 64 s it melts. The forge is freed and slot 1 keeps
		// only the first ingot.
		Assert.Equal ("22;1;0", Slot (1));
	}

	[Fact]
	public void WithTheInventoryFullTheIngotWaitsInTheForgeAndTheHeldOreIsNotSmelted () {
		UseStation ("21;2;0," + string.Join (",", Enumerable.Repeat ("3;1;1500", 15)), Scenes.ForgeObject);
		Host.Wait (1.2f);
		WeaponController.instance.TryInteract (true);
		// With all 16 slots full, the ingot is refused and stays in the forge. The held ore is not
		// consumed either: slot 0 still holds one.
		Assert.Contains ("You have no empty slots in inventory to take this item.", Chat ());
		Assert.Equal ("21;1;0", Slot (0));
		// Replacing the inventory with just the ore frees slots, so the next use delivers the
		// waiting ingot to slot 1.
		MultiplayerMemory.instance.PlayerInventory = Inv ("21;1;0");
		Host.Wait (1.1f);
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You take Iron ingot.", Chat ());
		Assert.Equal ("22;1;0", Slot (1));
	}

	[Fact]
	public void TheFireCooksRawMeat () {
		UseStation ("12;1;0", Scenes.FireObject);
		Assert.Contains ("You started to heat Raw bear meat..", Chat ());
		// Heating takes the single raw meat, which empties slot 0. The cooked meat later lands
		// back in that first empty slot.
		Assert.Equal ("0;1;0", Slot (0));
		Host.Wait (1.2f);
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You take Cooked bear meat.", Chat ());
		Assert.Equal ("13;1;0", Slot (0));
	}
}
