using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Jobs I1–I5: the inventory panel and hotbar, containers, crafting, smithing, and the forge, fire and water
/// stations, in a game scene built as the scene holds it (HUD, player, weapon controller and the menu prefabs).</summary>
public class InventoryTests : GameTest {

	GameObject manager, player;

	// ---------- scene ----------

	static GameObject Obj (GameObject parent, string name, params Type[] types) {
		GameObject go = Make (name, types);
		if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
		return go;
	}

	static GUIText Txt (GameObject parent, string name) { return Obj (parent, name, typeof (GUIText)).GetComponent<GUIText> (); }

	/// <summary>A GUITexture button, 40 px square, at a viewport offset from its parent, with its scripts.</summary>
	static GameObject Btn (GameObject parent, string name, float x, float y, string tag, params Type[] types) {
		GameObject go = Obj (parent, name, typeof (GUITexture));
		if (tag != null) go.tag = tag;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-20, -20, 40, 40);
		foreach (Type t in types) go.AddComponent (t);
		return go;
	}

	static GameObject Labelled (GameObject button) { Txt (button, "Label"); return button; }

	/// <summary>Gives every unassigned public GameObject or GUIText field of a panel script a child object of that
	/// name, as the inspector links the panel's parts.</summary>
	static T Fill<T> (T c) where T : Component {
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if ((object)f.GetValue (c) != null) continue;
			if (f.FieldType == typeof (GameObject)) f.SetValue (c, Obj (c.gameObject, f.Name, typeof (GUIText), typeof (GUITexture)));
			else if (f.FieldType == typeof (GUIText)) f.SetValue (c, Txt (c.gameObject, f.Name));
		}
		return c;
	}

	static GameObject Panel (string path, string name, string tag, Type type) {
		GameObject p = Make (name, type);
		p.tag = tag;
		Host.RegisterPrefab (path, p);
		return p;
	}

	static GameObject[] Bars (GameObject[] cells, string barName) {
		return cells.Select (c => { GameObject b = Obj (c, "Bar"); Obj (b, barName); return b; }).ToArray ();
	}

	static GameObject[] Cells (GameObject side, string cellTag, string left, string right, string prefix) {
		return Enumerable.Range (0, 16).Select (i => {
			GameObject c = Btn (side, "Cell " + i, -0.15f + 0.05f * (i % 4), 0.15f - 0.06f * (i / 4), cellTag,
				typeof (InventoryCellEffect), typeof (InventoryItemCell), typeof (ButtonActionToggleWindowPanel));
			c.GetComponent<ButtonActionToggleWindowPanel> ().leftPanel = left;
			c.GetComponent<ButtonActionToggleWindowPanel> ().rightPanel = right;
			Obj (c, prefix + "CellImage" + i, typeof (GUITexture));
			Txt (c, prefix + "CellText" + i);
			return c;
		}).ToArray ();
	}

	static GameObject InventoryPanel () {
		GameObject p = Panel ("ui/Inventory", "InventoryPanel", "InventoryPanel", typeof (PlayerInventoryPrefab));
		PlayerInventoryPrefab pip = p.GetComponent<PlayerInventoryPrefab> ();
		pip.itemHealthBars = Bars (Cells (Obj (p, "LeftSidePanel"), "InventoryItem", "Inventory", "ItemDetails InventoryRight", ""), "CellHealthBar");
		pip.SelectedItemBorder = Obj (p, "SelectedBorder");
		pip.SelectedItemBorder.tag = "SelectedBorder";
		pip.SelectedItemBorder.SetActive (false);
		pip.MovingCellsParent = Obj (p, "MovingCells");
		pip.MovingCellsParent.SetActive (false);
		return p;
	}

	static GameObject ItemInventoryPanel () {
		GameObject p = Panel ("ui/ItemInventory", "ItemInventoryPanel", "ItemInventoryPanel", typeof (ItemInventoryPrefab));
		ItemInventoryPrefab iip = p.GetComponent<ItemInventoryPrefab> ();
		iip.itemHealthBars = Bars (Cells (Obj (p, "RightSidePanel"), "ItemInventoryItem", "ItemDetails InventoryLeft", "ItemInventory", "ItemInventory_"), "ItemInventory_CellHealthBar");
		iip.TakeAllButtonObject = Btn (p, "TakeAllButton", 0f, -0.3f, null, typeof (InventoryCellEffect));
		Fill (iip);
		return p;
	}

	static GameObject ItemDetails (string path) {
		GameObject p = Panel (path, "ItemDetails", "ItemDetailsPanel", typeof (ItemDetailsPrefab));
		ItemDetailsPrefab d = p.GetComponent<ItemDetailsPrefab> ();
		d.UsageButtons = Enumerable.Range (0, 3).Select (k => Labelled (Btn (p, "ItemDetailsButton " + k, -0.1f + 0.07f * k, -0.3f, "ItemDetailsButton", typeof (InventoryCellEffect)))).ToArray ();
		foreach (GameObject b in d.UsageButtons) b.SetActive (false);
		Fill (d);
		Obj (d.ThisHealthBar, "CellHealthBARItemDetails");
		Obj (p, "ItemDetailsImageIcon", typeof (GUITexture));
		foreach (string n in new[] { "ItemDetailsNameText", "ItemDetailsDescriptionText", "ItemDetailsAmountText" }) Txt (p, n);
		for (int i = 0; i < 5; i++) { Txt (p, "PositiveEffectItemText " + i); Txt (p, "NegativeEffectItemText " + i); }
		return p;
	}

	static GameObject ConfirmDrop () {
		GameObject p = Panel ("ui/ConfirmDrop", "ConfirmDropWindow", "OverlapConfirmWindow", typeof (ConfirmDropItemPrefab));
		Labelled (Btn (p, "OverlapConfirmButton", 0.45f, 0.05f, "ConfirmDropButton", typeof (InventoryCellEffect)));
		Labelled (Btn (p, "OverlapDeclineButton", 0.55f, 0.05f, "ConfirmDropButton", typeof (InventoryCellEffect)));
		Fill (p.GetComponent<ConfirmDropItemPrefab> ());
		return p;
	}

	static GameObject Recipe (GameObject p, string timeText) {
		GameObject recipe = Obj (p, "Recipe");
		for (int i = 0; i < 7; i++) { Txt (recipe, "RecipeText " + i); Obj (recipe, "RecipeIcon " + i, typeof (GUITexture)); }
		Txt (Obj (p, "TimeIcon"), timeText);
		return recipe;
	}

	static GameObject Crafting () {
		GameObject p = Panel ("ui/Crafting", "CraftingPanel", "CraftPanel", typeof (CraftingPanelPrefab));
		CraftingPanelPrefab cp = p.GetComponent<CraftingPanelPrefab> ();
		cp.CraftSelectionObject = Obj (p, "CraftSelection", typeof (CraftingMainPanelPrefab));
		cp.CraftSelectionObject.tag = "CraftingPanel";
		CraftingMainPanelPrefab main = cp.CraftSelectionObject.GetComponent<CraftingMainPanelPrefab> ();
		main.TabsObjects = Enumerable.Range (0, 7).Select (j => Btn (cp.CraftSelectionObject, "CraftTab " + j, -0.2f + 0.06f * j, 0.27f, null, typeof (CraftingMainPanelTabEffect))).ToArray ();
		main.CraftableItems = Enumerable.Range (0, 12).Select (i => {
			GameObject c = Btn (cp.CraftSelectionObject, "CraftItem " + i, -0.15f + 0.05f * (i % 4), 0.2f - 0.06f * (i / 4), null, typeof (CraftingMainPanelItemDetailsButton));
			Obj (c, "CraftItemImage " + i, typeof (GUITexture));
			Obj (c, "GenderItemImage " + i, typeof (GUITexture));
			Txt (c, "ClothingSlotText " + i);
			return c;
		}).ToArray ();
		Fill (main);
		cp.EquipSelectionObject = Obj (p, "EquipSelection", typeof (PlayerEquipPrefab));
		cp.EquipSelectionObject.tag = "EquipPanel";
		cp.EquipSelectionObject.GetComponent<PlayerEquipPrefab> ().itemHealthBars = Bars (Enumerable.Range (0, 6).Select (n => {
			GameObject c = Btn (cp.EquipSelectionObject, "EquipCell " + n, -0.15f + 0.05f * n, -0.1f, null, typeof (EquipMainPanelItemDetailsButton));
			Obj (c, "EquipCellItemImage " + n, typeof (GUITexture));
			return c;
		}).ToArray (), "CellHealthBar");
		cp.EquipSelectionObject.SetActive (false);
		cp.CraftProgressObject = Obj (p, "CraftProgress", typeof (CraftingProgressPrefab));
		cp.CraftProgressObject.tag = "CraftingProgressPanel";
		CraftingProgressPrefab prog = cp.CraftProgressObject.GetComponent<CraftingProgressPrefab> ();
		prog.TakeButtonObject = Labelled (Btn (cp.CraftProgressObject, "CraftTakeButton", 0f, -0.25f, null, typeof (CraftingProgressTakeButton)));
		Fill (prog);
		cp.CraftProgressObject.SetActive (false);
		Btn (p, "CraftingPanelBtn", 0.2f, 0.1f, null, typeof (CraftEquipToggleButton));
		Btn (p, "EquipPanelBtn", 0.2f, 0f, null, typeof (CraftEquipToggleButton));
		return p;
	}

	static GameObject CraftDetails () {
		GameObject p = Panel ("ui/CraftDetails", "CraftDetails", "CraftingItemDetailsPanel", typeof (CraftingItemDetailsPrefab));
		CraftingItemDetailsPrefab d = p.GetComponent<CraftingItemDetailsPrefab> ();
		d.CraftStartButton = Labelled (Btn (p, "CraftItemDetailsButton Craft", 0f, -0.3f, null, typeof (CraftingItemDetailsCraftButton)));
		d.CraftButtonQuantityChange = Obj (p, "QuantityChange");
		Btn (d.CraftButtonQuantityChange, "AddQuantity", 0.06f, -0.2f, null, typeof (CraftingItemDetailsChangeQuantity));
		Btn (d.CraftButtonQuantityChange, "RemoveQuantity", -0.06f, -0.2f, null, typeof (CraftingItemDetailsChangeQuantity));
		d.RecipeParent = Recipe (p, "CraftTimeText");
		d.TimeIcon = p.transform.Find ("TimeIcon").gameObject;
		Fill (d);
		return p;
	}

	static GameObject EquipDetails () {
		GameObject p = Panel ("ui/EquipDetails", "EquipDetails", "EquipItemDetailsPanel", typeof (EquipItemDetailsPrefab));
		Btn (p, "TakeOffButton", 0f, -0.3f, null, typeof (EquipItemTakeOff));
		Fill (p.GetComponent<EquipItemDetailsPrefab> ());
		return p;
	}

	static GameObject Smithing () {
		GameObject p = Panel ("ui/Smithing", "SmithingPanel", "SmithPanel", typeof (SmithingPanelPrefab));
		SmithingPanelPrefab sp = p.GetComponent<SmithingPanelPrefab> ();
		sp.SmithSelectionObject = Obj (p, "SmithSelection", typeof (SmithingMainPanelPrefab));
		sp.SmithSelectionObject.tag = "SmithingPanel";
		SmithingMainPanelPrefab main = sp.SmithSelectionObject.GetComponent<SmithingMainPanelPrefab> ();
		main.TabsObjects = Enumerable.Range (0, 2).Select (j => Btn (sp.SmithSelectionObject, "SmithTab " + j, -0.2f + 0.06f * j, 0.27f, null, typeof (SmithingMainPanelTabEffect))).ToArray ();
		main.SmithableItems = Enumerable.Range (0, 12).Select (i => {
			GameObject c = Btn (sp.SmithSelectionObject, "SmithItem " + i, -0.15f + 0.05f * (i % 4), 0.2f - 0.06f * (i / 4), null, typeof (SmithingMainPanelItemDetailsButton));
			Obj (c, "SmithItemImage " + i, typeof (GUITexture));
			return c;
		}).ToArray ();
		Fill (main);
		sp.SmithProgressObject = Obj (p, "SmithProgress", typeof (SmithingProgressPrefab));
		sp.SmithProgressObject.tag = "SmithingProgressPanel";
		SmithingProgressPrefab prog = sp.SmithProgressObject.GetComponent<SmithingProgressPrefab> ();
		prog.TakeButtonObject = Labelled (Btn (sp.SmithProgressObject, "SmithTakeButton", 0f, -0.25f, null, typeof (SmithingProgressTakeButton)));
		Fill (prog);
		sp.SmithSelectionObject.SetActive (false);
		sp.SmithProgressObject.SetActive (false);
		return p;
	}

	static GameObject SmithDetails () {
		GameObject p = Panel ("ui/SmithDetails", "SmithDetails", "SmithingItemDetailsPanel", typeof (SmithingItemDetailsPrefab));
		SmithingItemDetailsPrefab d = p.GetComponent<SmithingItemDetailsPrefab> ();
		d.SmithStartButton = Labelled (Btn (p, "SmithItemDetailsButton Smith", 0f, -0.3f, null, typeof (SmithingItemDetailsSmithButton)));
		d.RecipeParent = Recipe (p, "SmithTimeText");
		d.TimeIcon = p.transform.Find ("TimeIcon").gameObject;
		Fill (d);
		return p;
	}

	static void Hud () {
		GameObject ci = Make ("ConstantInventory", typeof (ConstantInventoryPrefab));
		ConstantInventoryPrefab cip = ci.GetComponent<ConstantInventoryPrefab> ();
		cip.itemHealthBars = Bars (Enumerable.Range (0, 8).Select (i => {
			GameObject c = Btn (ci, "ConstantCell " + i, 0.3f + 0.06f * i, 0.93f, "ConstantInventoryItem", typeof (InventoryCellEffect));
			Obj (c, "ConstantCellImage" + i, typeof (GUITexture));
			Txt (c, "ConstantCellText" + i);
			return c;
		}).ToArray (), "CellHealthBar");
		Fill (cip);
		Obj (cip.MainItemHealthBar, "CellHealthBar");
		Obj (ci, "MainSelectedItemImage", typeof (GUITexture));
		Txt (ci, "MainSelectedItemNameText");
		GameCraftingWidget w = Make ("GameCrafting", typeof (GameCraftingWidget)).GetComponent<GameCraftingWidget> ();
		w.WidgetHolder = Obj (w.gameObject, "WidgetHolder");
		Btn (w.WidgetHolder, "CraftingWidgetTake", 0.05f, 0.3f, null, typeof (ButtonEffect), typeof (CraftingWidgetTakeButton));
		Fill (w);
		ButtonActionToggleWindowPanel open = Button ("InventoryButton", 0.95f, 0.05f, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ();
		open.leftPanel = "Inventory";
		open.rightPanel = "Crafting";
		Button ("IngameInventoryButton", 0.95f, 0.15f, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel), typeof (IngameInventoryButton));
		Button ("Button_Config_Window", 0.95f, 0.95f, typeof (ButtonEffect), typeof (ButtonActionToggleWindowPanel)).GetComponent<ButtonActionToggleWindowPanel> ().window = "Config";
		Make ("BottomBar", typeof (TopPanelEffect), typeof (BottomBarConstantRelay));
	}

	/// <summary>The game scene (build index 3) with the given player inventory; in a Photon room when asked.</summary>
	void World (string inventory, bool inRoom = false) {
		Host.RegisterScene ("Game", 3, delegate {
			GameScene scene = Scenes.SharedGame ();
			manager = scene.Manager;
			MainMenuManager m = manager.GetComponent<MainMenuManager> ();
			m.CrosshairObject = Obj (manager, "CrosshairObject");
			m.InventoryPanelPrefab = InventoryPanel ();
			m.ItemInventoryPanelPrefab = ItemInventoryPanel ();
			m.ItemDetailsPrefabRight = ItemDetails ("ui/DetailsRight");
			m.ItemDetailsPrefabLeft = ItemDetails ("ui/DetailsLeft");
			m.ConfirmDropItemPrefab = ConfirmDrop ();
			m.CraftingPanelPrefab = Crafting ();
			m.CraftingItemDetailsPrefab = CraftDetails ();
			m.EquipItemDetailsPrefab = EquipDetails ();
			m.SmithingPanelPrefab = Smithing ();
			m.SmithingItemDetailsPrefab = SmithDetails ();
			Scenes.AddPlayer (scene, "Stone Hatchet", "Stone hammer", "Club");
			player = scene.Player;
			ClothesHolderHandler clothes = Obj (scene.PlayerVisuals, "ClothingHolder", typeof (ClothesHolderHandler)).GetComponent<ClothesHolderHandler> ();
			clothes.clothingObjectArray = new[] { Obj (clothes.gameObject, "Helmet L1") };
			clothes.clothingObjectArray [0].SetActive (false);
			clothes.hairGameObject = Obj (clothes.gameObject, "Hair");
			Hud ();
		});
		GameObject box = new GameObject ("ItemDropBox", typeof (PhotonView), typeof (InworldItem), typeof (Item_Crate));
		Host.RegisterPrefab ("Prefabs/Multiplayer/ItemDropBox", box);
		Host.RegisterPrefab ("Prefabs/UI/InteractiveItemText", new GameObject ("InteractiveItemText", typeof (GUIText)));
		GameObject status = new GameObject ("StatusBarText", typeof (GUITexture), typeof (StatusBarTextPrefab));
		Txt (status, "StatusText");
		Host.RegisterPrefab ("Prefabs/UI/StatusBarText", status);
		if (inRoom) {
			PhotonNetwork.ConnectUsingSettings ("1.5");
			Host.Step (3);
			PhotonNetwork.CreateRoom ("r1", new RoomOptions { MaxPlayers = 10 }, null);
			Host.Step (3);
		}
		Host.LoadScene ("Game");
		MultiplayerMemory.instance.PlayerInventory = Inv (inventory);
		Host.Step (3);
	}

	/// <summary>A player inventory string: the slots given, the rest of the 16 empty.</summary>
	static string Inv (string slots) {
		string[] s = slots == "" ? new string[0] : slots.Split (',');
		return string.Join (",", s.Concat (Enumerable.Repeat ("0;1;0", 16 - s.Length)));
	}

	static string Slot (int n) { return ((string)MultiplayerMemory.instance.PlayerInventory).Split (',') [n]; }
	static string Shown (string name) { return GameObject.Find (name).GetComponent<GUIText> ().text; }
	static string Chat () { return GameObject.Find ("ChatText").GetComponent<UnityEngine.UI.Text> ().text; }
	static void ClickOn (string name) { Click (GameObject.Find (name)); }
	static void ClickOn (string tag, string name) { Click (GameObject.FindWithTag (tag).transform.Find (name).gameObject); }
	static GameObject Cell (string panelTag, string side, int n) { return GameObject.FindWithTag (panelTag).transform.Find (side + "/Cell " + n).gameObject; }
	MainMenuManager Manager { get { return manager.GetComponent<MainMenuManager> (); } }

	// ---------- I1 inventory ----------

	[Fact]
	public void DetailsOpenedWithNothingSelectedShowTheEmptyItem () {
		World ("7;5;0");
		Manager.ToggleWindowPanel (string.Empty, "ItemDetails InventoryRight", string.Empty, string.Empty);
		Host.Step (2);
		Assert.Equal (new Inventory_Empty ().ItemName, Shown ("ItemDetailsNameText"));
	}

	[Fact]
	public void TheInventoryPanelShowsTheSlotsAndACellIsSelectedMergedIntoAnotherAndDropped () {
		World ("3;1;1500,7;5;0,7;3;0");
		ClickOn ("InventoryButton");
		Assert.Equal ("5", Shown ("CellText1"));
		Assert.Equal ("3", Shown ("CellText2"));
		Assert.Equal ("", Shown ("CellText0"));
		GameObject bar = GameObject.FindWithTag ("InventoryPanel").GetComponent<PlayerInventoryPrefab> ().itemHealthBars [0];
		Assert.True (bar.activeSelf);
		Assert.Equal (0.5f * 0.0491675f, bar.transform.Find ("CellHealthBar").localScale.x, 5);

		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("ItemDetails InventoryRight", Manager.RightPanelString);
		Assert.Equal ("Log", Shown ("ItemDetailsNameText"));
		Assert.Equal ("5", Shown ("ItemDetailsAmountText"));
		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("Crafting", Manager.RightPanelString);
		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		Assert.Equal ("Move", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 0/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 0");
		Assert.True (GameObject.FindWithTag ("InventoryPanel").GetComponent<PlayerInventoryPrefab> ().MovingCellsParent.activeSelf);
		Click (Cell ("InventoryPanel", "LeftSidePanel", 2));
		Assert.Equal ("8", Shown ("CellText2"));
		Assert.Equal ("", Shown ("CellText1"));
		Assert.Equal ("0;1;0", Slot (1));
		Assert.Equal ("7;8;0", Slot (2));

		Assert.Equal ("Drop", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Equal ("ConfirmDropItem", Manager.OverlapWindowString);
		Assert.Equal ("Are you sure you would like to drop 8 x Log", GameObject.FindWithTag ("OverlapConfirmWindow").GetComponent<ConfirmDropItemPrefab> ().DescriptionText.text);
		ClickOn ("OverlapConfirmButton");
		Assert.Equal ("0;1;0", Slot (2));
		Assert.Contains ("You dropped 8 Wooden Logs.", Chat ());
		GameObject dropped = UnityEngine.Object.FindObjectsOfType<Item_Crate> ().Single ().gameObject;
		Assert.StartsWith ("ItemDropBox_", dropped.name);
		Assert.StartsWith ("7;8;0,0;1;0", (string)dropped.GetComponent<PhotonView> ().instantiationData [0]);
		Assert.Equal ("", Manager.OverlapWindowString);
		Assert.Equal ("Crafting", Manager.RightPanelString);
	}

	[Fact]
	public void TheHotbarCellOrTheScrollWheelChoosesTheHeldItem () {
		World ("3;1;1500,7;5;0,32;1;3000");
		Transform hand = player.transform.Find ("WeaponHolder");
		Assert.Null (GameObject.Find ("IngameInventoryButton"));
		Assert.True (hand.Find ("Stone Hatchet").gameObject.activeSelf);
		Assert.Equal ("Stone Hatchet", Shown ("MainSelectedItemNameText"));
		Assert.Equal ("5", Shown ("ConstantCellText1"));
		Assert.Equal (0.5f * 0.0491675f, GameObject.Find ("ConstantInventory").GetComponent<ConstantInventoryPrefab> ().MainItemHealthBar.transform.Find ("CellHealthBar").localScale.x, 5);

		ClickOn ("ConstantCell 2");
		Assert.Equal (2, ClientMemory.GetInt ("SelectedConstantInventoryCellNum"));
		Assert.True (hand.Find ("Stone hammer").gameObject.activeSelf);
		Assert.False (hand.Find ("Stone Hatchet").gameObject.activeSelf);
		ClickOn ("ConstantCell 1");
		Assert.Equal ("Log", Shown ("MainSelectedItemNameText"));
		Assert.Equal ("empty", WeaponController.instance.CurrentItem.ItemName);

		Host.SetAxis ("Mouse ScrollWheel", 0.1f);
		Host.Step ();
		Host.Step ();
		Host.SetAxis ("Mouse ScrollWheel", 0f);
		Host.Step ();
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
		Assert.Equal ("176;1;0", Slot (0));
		Assert.Equal ("0;1;0", ((string)MultiplayerMemory.instance.PlayerEquip).Split (',') [0]);
		Assert.False (helmet.activeSelf);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
	}

	[Fact]
	public void UseWearsAnItemDownToItsReusableFormOrBreaksIt () {
		World ("43;1;5,32;1;100");
		for (int i = 0; i < 5; i++) { WeaponController.instance.TriggerObject (true); Host.Wait (1.1f, 0.25f); }
		Assert.Equal ("42;1;0", Slot (0));
		ClickOn ("ConstantCell 1");
		InFront ("Anvil_3", "Anvil", typeof (Anvil_Smith));
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("0;1;0", Slot (1));
		Assert.Contains ("Your item has broke.", Chat ());
	}

	// ---------- I2 containers ----------

	/// <summary>A world object in front of the player, touched by its hit collider.</summary>
	static GameObject InFront (string name, string itemName, params Type[] types) {
		GameObject go = null;
		Host.Build (delegate {
			go = Make (name, new[] { typeof (BoxCollider), typeof (InworldItem) }.Concat (types).ToArray ());
			go.GetComponent<InworldItem> ().ItemName = itemName;
			go.transform.position = new Vector3 (0, 0, 1.2f);
		});
		Host.Step (2);
		return go;
	}

	static string Contents (GameObject crate) { return (string)crate.GetComponent<PhotonView> ().instantiationData [0]; }

	[Fact]
	public void ACrateIsFilledOnceWithRandomLootIsBusyForTheOthersAndItsItemsAreTakenOneAndAll () {
		World ("", true);
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		GameObject crate = InFront ("Crate_5", "Crate", typeof (PhotonView), typeof (Item_Crate));
		crate.GetComponent<InworldItem> ().DoesPopulateRandomLoot = true;
		UnityEngine.Random.seed = 14;
		WeaponController.instance.TryInteract (true);
		InworldItem crateItem = crate.GetComponent<InworldItem> ();
		Assert.True (crateItem.IsPopulated);
		Assert.True (crateItem.IsBeingUsed);
		Assert.Contains (PhotonHost.SentRpcs, r => r.To == bob && r.Method == "SetObjectBusyStatus" && (bool)r.Args [1]);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		Assert.Equal ("ItemInventory", Manager.RightPanelString);
		string[] loot = Contents (crate).Split (',');
		Assert.Equal (new[] { "17;1;0", "44;5;0" }, loot.Where (e => e != "0;1;0").OrderBy (e => e));
		int hides = Array.IndexOf (loot, "44;5;0");
		Host.Step ();
		Assert.Equal ("5", Shown ("ItemInventory_CellText" + hides));

		Click (Cell ("ItemInventoryPanel", "RightSidePanel", hides));
		Assert.Equal ("ItemDetails InventoryLeft", Manager.LeftPanelString);
		Assert.Equal ("Take", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Equal ("44;5;0", Slot (0));
		Assert.Equal ("0;1;0", Contents (crate).Split (',') [hides]);
		Assert.Equal ("Inventory", Manager.LeftPanelString);

		ClickOn ("TakeAllButton");
		Assert.Equal ("17;1;0", Slot (1));
		Assert.All (Contents (crate).Split (','), e => Assert.Equal ("0;1;0", e));
		Assert.False (GameObject.FindWithTag ("ItemInventoryPanel").GetComponent<ItemInventoryPrefab> ().TakeAllButtonObject.activeSelf);

		ClickOn ("Button_Config_Window");
		Assert.Equal ("", Manager.RightPanelString);
		Assert.False (crateItem.IsBeingUsed);
		Assert.Null (GameObject.Find ("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		player.transform.position = new Vector3 (0, 0, -5);
		Host.Step (2);
		player.transform.position = Vector3.zero;
		Host.Step (2);
		WeaponController.instance.TryInteract (true);
		Assert.True (crateItem.IsBeingUsed);
		Assert.All (Contents (crate).Split (','), e => Assert.Equal ("0;1;0", e));
	}

	[Fact]
	public void StoreMovesAnItemKnownOnlyByItsIdIntoTheChestAndAFullChestKeepsBoth () {
		World ("82;1;0,11;4;0");
		GameObject chest = InFront ("Wooden chest_7", "Wooden chest", typeof (PhotonView), typeof (Item_Crate));
		chest.GetComponent<PhotonView> ().instantiationData = new object[] { string.Join (",", Enumerable.Repeat ("1;1;0", 15)) + ",0;1;0" };
		Transform hand = player.transform.Find ("WeaponHolder/Club");
		Assert.True (hand.gameObject.activeSelf);
		WeaponController.instance.TryInteract (true);
		Click (Cell ("InventoryPanel", "LeftSidePanel", 0));
		Assert.Equal ("Store", GameObject.FindWithTag ("ItemDetailsPanel").transform.Find ("ItemDetailsButton 1/Label").GetComponent<GUIText> ().text);
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Equal ("82;1;0", Contents (chest).Split (',') [15]);
		Assert.Equal ("0;1;0", Slot (0));
		Assert.Equal ("ItemInventory", Manager.RightPanelString);

		Click (Cell ("InventoryPanel", "LeftSidePanel", 1));
		ClickOn ("ItemDetailsPanel", "ItemDetailsButton 1");
		Assert.Contains ("You can not store this item here.  No empty slots.", Chat ());
		Assert.Equal ("11;4;0", Slot (1));
		Assert.DoesNotContain ("11;", Contents (chest));

		ClickOn ("Button_Config_Window");
		ClickOn ("Button_Config_Window");
		Assert.Equal ("", Manager.LeftPanelString);
		Assert.False (hand.gameObject.activeSelf);
	}

	// ---------- I3 crafting ----------

	/// <summary>The clock moves on: the running job's finish time is now past.</summary>
	static void FinishTimePasses (string key) { ClientMemory.Set (key, TimeFunctions.GetUnixTimestamp () - 1); }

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
		Assert.Equal ("2", details.CraftQuantityButton.GetComponent<GUIText> ().text);
		Assert.Equal ("10 Log", Shown ("RecipeText 0"));
		ClickOn ("CraftItemDetailsButton Craft");
		Assert.Equal ("0;1;0", Slot (1));
		Assert.StartsWith ("27;2;", ClientMemory.GetString ("CurrentCraftingItem"));
		Assert.InRange (ClientMemory.GetInt ("CraftingFinishTime") - TimeFunctions.GetUnixTimestamp (), 5, 6);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		CraftingProgressPrefab progress = GameObject.FindWithTag ("CraftingProgressPanel").GetComponent<CraftingProgressPrefab> ();
		Assert.Equal ("Wooden wall", progress.ItemNameCrafting.GetComponent<GUIText> ().text);
		Assert.Equal ("2", progress.ItemAmountCrafting.GetComponent<GUIText> ().text);
		Assert.False (progress.TakeButtonObject.activeSelf);
		Assert.True (GameObject.Find ("GameCrafting").GetComponent<GameCraftingWidget> ().WidgetHolder.activeSelf);

		FinishTimePasses ("CraftingFinishTime");
		Host.Step ();
		Assert.Equal (-1, ClientMemory.GetInt ("CraftingFinishTime"));
		Assert.Equal ("Take", Label ("CraftingProgressPanel", "CraftTakeButton/Label"));
		ClickOn ("CraftTakeButton");
		Assert.StartsWith ("27;2;", Slot (1));
		Assert.Contains ("Successfully took crafted 2 Wooden walls.", Chat ());
		Assert.Equal (0, ClientMemory.GetInt ("CraftingFinishTime"));
		Assert.True (GameObject.FindWithTag ("CraftPanel").GetComponent<CraftingPanelPrefab> ().CraftSelectionObject.activeSelf);
		Assert.False (GameObject.Find ("GameCrafting").GetComponent<GameCraftingWidget> ().WidgetHolder.activeSelf);
	}

	[Fact]
	public void TheHudWidgetCountsDownARunningCraftAndTakesItOnlyOnceItIsDone () {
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
		Assert.Equal ("0;1;0", Slot (0));

		FinishTimePasses ("CraftingFinishTime");
		Host.Step ();
		Assert.Equal ("Take  (F)", widget.TakeTextObject.GetComponent<GUIText> ().text);
		ClickOn ("CraftingWidgetTake");
		Assert.Equal ("140;2;0", Slot (0));
		Assert.Contains ("Successfully took crafted 2 Cloth.", Chat ());
		Assert.False (widget.WidgetHolder.activeSelf);
		Assert.Equal ("", ClientMemory.GetString ("CurrentCraftingItem"));
	}

	// ---------- I4 smithing ----------

	[Fact]
	public void TheAnvilOpensSmithingOnlyWithAHammerHeldAndASmithedPartIsTaken () {
		World ("82;1;0,32;1;3000,22;2;0");
		InFront ("Anvil_3", "Anvil", typeof (Anvil_Smith));
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You must be wearing a hammer to use this.", Chat ());
		Assert.Equal ("", Manager.RightPanelString);

		ClickOn ("ConstantCell 1");
		Host.Wait (1f);
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("32;1;2850", Slot (1));
		Assert.Equal ("Smithing", Manager.RightPanelString);
		Host.Step (2);
		ClickOn ("SmithItem 1");
		Assert.Equal ("ItemDetails Smith", Manager.LeftPanelString);
		Assert.Equal ("Iron hammer head", GameObject.FindWithTag ("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab> ().NameText.GetComponent<GUIText> ().text);
		Assert.Equal ("1 Iron ingot", Shown ("RecipeText 0"));
		ClickOn ("SmithItemDetailsButton Smith");
		Assert.Equal ("22;1;0", Slot (2));
		Assert.InRange (ClientMemory.GetInt ("SmithingFinishTime") - TimeFunctions.GetUnixTimestamp (), 4, 5);
		Assert.Equal ("Inventory", Manager.LeftPanelString);
		Assert.False (GameObject.FindWithTag ("SmithingProgressPanel").GetComponent<SmithingProgressPrefab> ().TakeButtonObject.activeSelf);

		FinishTimePasses ("SmithingFinishTime");
		Host.Step ();
		Assert.Equal ("Take", Label ("SmithingProgressPanel", "SmithTakeButton/Label"));
		ClickOn ("SmithTakeButton");
		Assert.Equal ("29;1;0", Slot (3));
		Assert.Contains ("Successfully smithed 1 Iron hammer head.", Chat ());
		Assert.Equal (0, ClientMemory.GetInt ("SmithingFinishTime"));
		Assert.True (GameObject.FindWithTag ("SmithPanel").GetComponent<SmithingPanelPrefab> ().SmithSelectionObject.activeSelf);
	}

	// ---------- I5 stations ----------

	[Fact]
	public void TheForgeSmeltsTheHeldOreTheIngotIsTakenInItsWindowAndIsLostAfterIt () {
		World ("21;2;0");
		GameObject forge = InFront ("Forge_1", "Forge", typeof (Forge_Smelt));
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You started to smelt Iron ore..", Chat ());
		Assert.Equal ("21;1;0", Slot (0));
		Host.Wait (1.2f);
		Assert.Contains ("Iron ore has been smelted.", Chat ());
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You take Iron ingot.", Chat ());
		Assert.Equal ("22;1;0", Slot (1));
		Assert.False (forge.GetComponent<Forge_Smelt> ().checkIfBusy ());

		Host.Wait (1.1f);
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("0;1;0", Slot (0));
		Host.Wait (64f, 1f);
		Assert.Contains ("Your Iron ore has melted.", Chat ());
		Assert.False (forge.GetComponent<Forge_Smelt> ().checkIfBusy ());
		Assert.Equal ("22;1;0", Slot (1));
	}

	[Fact]
	public void TheFireCooksRawMeatAndWaterFillsABucketOrTopsUpAWaterskin () {
		World ("12;1;0,42;1;0,129;1;3");
		GameObject fire = InFront ("Fire_1", "Firepit", typeof (Fire_Cook));
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You started to heat Raw bear meat..", Chat ());
		Assert.Equal ("0;1;0", Slot (0));
		Host.Wait (1.2f);
		WeaponController.instance.TryInteract (true);
		Assert.Contains ("You take Cooked bear meat.", Chat ());
		Assert.Equal ("13;1;0", Slot (0));

		fire.transform.position = new Vector3 (0, 0, 20);
		Host.Step (2);
		InFront ("Daylight Water", "Daylight Water", typeof (Water_Collect));
		ClickOn ("ConstantCell 1");
		Host.Wait (1f);
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("43;1;5", Slot (1));
		Assert.Contains ("You collected water.", Chat ());
		ClickOn ("ConstantCell 2");
		Host.Wait (1f);
		WeaponController.instance.TryInteract (true);
		Assert.Equal ("129;1;15", Slot (2));
	}
}
