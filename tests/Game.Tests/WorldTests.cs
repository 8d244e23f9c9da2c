/*
 * Drives the match scene through a test host to check the player's movement, interaction,
 * gathering, eating and healing, hazards and animals. Most tests call World, which registers and
 * loads the scene with a chosen hotbar and extra objects. They then advance game time with
 * Host.Wait or Host.Step, press UI images with Click, and read results back from the inventory,
 * player stats, chat text and component state. The fields are filled inside World's scene
 * callback, so World must run before Walk, Chat, Swing or any button is used. Some tests fix the
 * random seed first so rolled outcomes repeat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The player in the world: move, interact, gather, eat and heal, hazards, animals (P1–P6).</summary>
public class WorldTests : GameTest {

	/// <summary>
	/// Assigned only inside World's scene callback; they stay null in a test that never calls
	/// World.
	/// </summary>
	GameObject player, hit, manager, chat;
	/// <summary>
	/// Tests read these objects' names because the name changes with what the button currently
	/// does, for example ActionButtonImage_Interact versus ActionButtonImage_Use.
	/// </summary>
	GameObject actionButton, takeButton, jumpButton, crouchButton, runButton;

	/// <summary>The match scene (build index 3) without its world objects, with the player's hotbar slots given;
	/// more adds objects to it.</summary>
	void World (Action more, params Inventory_Item[] slots) {
		// The callback runs when the scene named LOBBY at build index 3 loads. Everything set here
		// therefore exists before the first of the three steps below.
		Host.RegisterScene ("LOBBY", 3, delegate {
			GameScene scene = Scenes.Match ();
			manager = scene.Manager;
			chat = scene.ChatPanel;
			List<Inventory_Item> items = new List<Inventory_Item> ();
			// Always builds exactly 16 cells. Given slots fill the front, the rest are
			// Inventory_Empty, and slots past the sixteenth are dropped. With two slots, cells 0
			// and 1 hold them and cells 2 to 15 are empty.
			for (int i = 0; i < 16; i++) items.Add (i < slots.Length ? slots [i] : new Inventory_Empty ());
			// The hotbar reaches the game as the string form of the list, stored in
			// MultiplayerMemory before the scene's player starts.
			scene.Memory.GetComponent<MultiplayerMemory> ().PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString (items);
			actionButton = GameObject.Find ("ActionButtonImage");
			takeButton = GameObject.Find ("SecondaryActionButtonImage");
			jumpButton = GameObject.Find ("JumpButtonImage");
			crouchButton = GameObject.Find ("CrouchButtonImage");
			runButton = GameObject.Find ("RunButtonImage");
			player = scene.Player;
			hit = scene.Hit;
			// Runs last, so objects it adds can already use player, hit and the buttons found
			// above.
			if (more != null) more ();
		});
		Host.LoadScene ("LOBBY");
		// Three steps let the scene start. Tests assert on trigger contacts, such as
		// currentCollidingObject, right after World returns.
		Host.Step (3);
	}

	/// <summary>
	/// Changes the given item in place and returns the same object, so a stacked item can be
	/// written inline in a World call.
	/// </summary>
	static Inventory_Item Stack (Inventory_Item item, int amount) {
		item.ItemAmount = amount;
		return item;
	}

	/// <summary>
	/// Same pattern for CurrentHealth. Worn (Waterskin, 4) starts the skin at 4, and the water test
	/// expects 15 after filling.
	/// </summary>
	static Inventory_Item Worn (Inventory_Item item, int health) {
		item.CurrentHealth = health;
		return item;
	}

	/// <summary>
	/// Calls GetInventoryItems each time, so the result reflects the inventory after the latest
	/// action.
	/// </summary>
	static Inventory_Item Slot (int cell) { return InventoryItemFunctions.GetInventoryItems (0) [cell]; }

	/// <summary>Picks a quick-slot cell as a press on it does.</summary>
	static void Select (int cell) {
		GameObject.Find ("ConstantInventory").GetComponent<ConstantInventoryPrefab> ().SetNewCellActive (cell);
	}

	/// <summary>
	/// The whole chat text, old lines included, which is why tests check it with Contains rather
	/// than Equal.
	/// </summary>
	string Chat { get { return chat.GetComponent<ChatPanelPrefab> ().chatBoxText.text; } }

	/// <summary>Game seconds of walking forward at full input; returns the distance gone.</summary>
	float Walk (float seconds) {
		// Holds Vertical at full input for the given seconds, then releases it. The result is the
		// straight-line distance, not the path length.
		Vector3 from = player.transform.position;
		Host.SetAxis ("Vertical", 1f);
		Host.Wait (seconds);
		Host.SetAxis ("Vertical", 0f);
		return Vector3.Distance (from, player.transform.position);
	}

	// ---- P1 move ----

	[Fact]
	public void TheAxesWalkThePlayerAndTheRunCrouchAndJumpButtonsChangeTheMove () {
		World (null);
		Host.Wait (0.5f);
		// At default speed one second covers about 4 units. The Forward animator value is compared
		// to 1 rounded to one decimal.
		Assert.InRange (Walk (1f), 3.8f, 4.2f);
		Assert.Equal (1f, player.GetComponent<Animator> ().GetFloat ("Forward"), 1);

		Click (runButton);
		Assert.InRange (Walk (1f), 1.8f, 2.2f);

		// Crouching is expected to cut one second's walk to about 1 unit.
		Click (crouchButton);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsCrouching);
		Assert.InRange (Walk (1f), 0.9f, 1.1f);
		Assert.True (player.GetComponent<Animator> ().GetBool ("Crouch"));

		Host.Wait (0.3f);
		// The first jump press while crouched only stands the player up, so y stays 0. The second
		// press lifts the player above 0.5, and the player is back at 0 within one second.
		Click (jumpButton);
		Assert.False (player.GetComponent<ThirdPersonUserControl> ().IsCrouching);
		Host.Wait (0.3f);
		Assert.Equal (0f, player.transform.position.y);
		Click (jumpButton);
		Assert.True (player.transform.position.y > 0.5f, "y " + player.transform.position.y);
		Assert.False (player.GetComponent<Animator> ().GetBool ("OnGround"));
		Host.Wait (1f);
		Assert.Equal (0f, player.transform.position.y);
	}

	[Fact]
	public void AnOpenWindowStopsTheWalkAndTheControlButtons () {
		World (null);
		Host.Wait (0.5f);
		// Opening GameMainMenu sets IsAnyWindowOpen, and the walk then moves nothing. The same
		// call at the end toggles the window shut, and walking returns to about 4 units per
		// second.
		manager.GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "GameMainMenu", string.Empty);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsAnyWindowOpen);
		Assert.Equal (0f, Walk (1f));
		Click (runButton);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsRunning);
		manager.GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "GameMainMenu", string.Empty);
		Assert.InRange (Walk (1f), 3.8f, 4.2f);
	}

	// ---- P2 interact ----

	/// <summary>Where the trigger in front of the player touches an object.</summary>
	static readonly Vector3 InFront = new Vector3 (0, 0, 1.2f);

	[Fact]
	public void TheActionButtonTakesALootStackFromTheCrateInFront () {
		// The crate holds two stacks, Apple;3 and Log;2. Each action press takes one stack in
		// listed order into the next free cell: apples to cell 0, logs to cell 1.
		GameObject crate = null;
		World (delegate { crate = Scenes.LootStackObject (InFront, "Apple;3", "Log;2"); });
		Assert.Equal (crate, hit.GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		Assert.Equal ("ActionButtonImage_Interact", actionButton.name);
		Assert.NotNull (crate.transform.Find ("InteractiveItemText(Clone)"));
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Apple", Slot (0).ItemName);
		Assert.Equal (3, (int)Slot (0).ItemAmount);
		Assert.Contains ("You got 3 Apples.", Chat);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Log", Slot (1).ItemName);
		// The comparison uses Unity's overloaded ==, which is true once the crate has been
		// destroyed after its last stack is taken. The action button then falls back to _Use.
		Assert.True (crate == null);
		Assert.Equal ("ActionButtonImage_Use", actionButton.name);
	}

	[Fact]
	public void TheActionButtonTurnsADoorAndTheTakeButtonPicksItUp () {
		GameObject door = null;
		// The door starts at a yaw of 30. One action press turns it to 120 and the next turns it
		// back to 30. The hatchet fills cell 0, so the picked-up door lands in cell 1.
		World (delegate { door = Scenes.DoorObject (InFront, 30f); }, new Inventory_StoneHatchet ());
		Assert.Equal ("SecondaryActionButtonImage_Interact", takeButton.name);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal (120f, door.transform.eulerAngles.y, 1);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal (30f, door.transform.eulerAngles.y, 1);
		Host.Wait (1f);
		Click (takeButton);
		Assert.True (door == null);
		Assert.Equal ("Wooden door", Slot (1).ItemName);
		Assert.Equal ("SecondaryActionButtonImage", takeButton.name);
	}

	[Fact]
	public void WaterFillsAHeldBucketAndRefusesAnythingElse () {
		// Cell 0 holds the bucket and is the active cell, cell 1 the hatchet, and cell 2 a
		// waterskin worn down to 4.
		World (delegate { Scenes.WaterObject (InFront); }, new Inventory_WoodenBucket (), new Inventory_StoneHatchet (), Worn (new Inventory_Waterskin (), 4));
		GameObject hand = GameObject.Find ("WeaponHolder");
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Wooden bucket of water", Slot (0).ItemName);
		// The held model is found under WeaponHolder by the new item's name, so filling also swaps
		// the shown model.
		Assert.True (hand.transform.Find ("Wooden bucket of water").gameObject.activeSelf);
		Assert.Contains ("You collected water.", Chat);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Contains ("This is already full.", Chat);
		Select (1);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Contains ("You must be wearing a bucket to use this.", Chat);
		Assert.Equal ("Stone Hatchet", Slot (1).ItemName);
		// A waterskin keeps its name when filled. Only its CurrentHealth rises, from 4 to 15.
		Select (2);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Waterskin", Slot (2).ItemName);
		Assert.Equal (15, Slot (2).CurrentHealth);
	}

	// ---- P3 gather ----

	/// <summary>Presses the action button and lets the swing (the held tool's fireTime) end.</summary>
	void Swing () {
		Click (actionButton);
		// fireTime comes from the currently held item, so the wait differs per tool. The cast is
		// to float because Host.Wait takes a float.
		Host.Wait ((float)WeaponController.instance.CurrentItem.fireTime);
	}

	[Fact]
	public void SwingingAHatchetAtATreeAddsLogsAndWearsTheHatchet () {
		World (delegate { Scenes.TreeObject (InFront); }, new Inventory_StoneHatchet ());
		Assert.Equal ("ActionButtonImage_Use", actionButton.name);
		// With the seed fixed, log amounts repeat. Six swings at 30 wear each give 3000 − 180 =
		// 2820 left on the hatchet, and logs go to cell 1.
		UnityEngine.Random.seed = 1;
		for (int i = 0; i < 6; i++) Swing ();
		Assert.Equal (3000 - 6 * 30, Slot (0).CurrentHealth);
		Assert.Equal ("Log", Slot (1).ItemName);
		Assert.True (Slot (1).ItemAmount > 0);
		Assert.Contains (" wood!", Chat);
	}

	[Fact]
	public void AnEmptiedTreeGivesNoMoreLogsUntilItGrowsBack () {
		GameObject tree = null;
		World (delegate { tree = Scenes.TreeObject (InFront); }, new Inventory_StoneHatchet ());
		// With one item left, the tree empties within ten swings, giving 1 or 2 logs, after which
		// it only reports that nothing is left. After 121 seconds, swinging yields more logs
		// again.
		tree.GetComponent<Tree> ().amountItems = 1;
		UnityEngine.Random.seed = 1;
		for (int i = 0; i < 10; i++) Swing ();
		Assert.InRange ((int)Slot (1).ItemAmount, 1, 2);
		Assert.Contains ("There is nothing left to take here!", Chat);
		int logs = (int)Slot (1).ItemAmount;
		Host.Wait (121f);
		for (int i = 0; i < 10; i++) Swing ();
		Assert.True (Slot (1).ItemAmount > logs);
	}

	[Fact]
	public void APickaxeMinesARockOfItsKindWhileAHatchetAndObsidianWithoutSteelGiveNothing () {
		GameObject rock = null;
		// The pickaxe is in cell 0 and the hatchet in cell 1, so mined coal goes to cell 2. One
		// swing wears the pickaxe from 3000 to 2970.
		World (delegate { rock = Scenes.RockObject (InFront, "coal"); }, new Inventory_StonePickaxe (), new Inventory_StoneHatchet ());
		Swing ();
		Assert.Equal ("Coal", Slot (2).ItemName);
		Assert.Equal (2970, Slot (0).CurrentHealth);

		// Switching the rock to obsidian makes a stone pickaxe yield nothing, and cell 3 stays
		// empty.
		rock.GetComponent<Rock> ().typeOfResource = "obsidian";
		Swing ();
		Assert.Contains ("You need to use steel to mine this.", Chat);
		Assert.Equal ("empty", Slot (3).ItemName);

		// With the hatchet active, swinging at coal changes neither the coal count nor the
		// hatchet's 3000 health.
		Select (1);
		rock.GetComponent<Rock> ().typeOfResource = "coal";
		int coal = (int)Slot (2).ItemAmount;
		Swing ();
		Assert.Equal (coal, (int)Slot (2).ItemAmount);
		Assert.Equal (3000, Slot (1).CurrentHealth);
	}

	// ---- P4 eat, drink, heal ----

	[Fact]
	public void EatingAnAppleAndDrinkingABucketOfWaterFeedThePlayerAndUseOneOfEach () {
		World (null, Stack (new Inventory_Apple (), 3), new Inventory_WoodenBucketWater ());
		// Hunger, thirst and stamina are each lowered by 50 first, so the gains from food and
		// water can be seen.
		PlayerFunctions.AddPlayerHunger (-50);
		PlayerFunctions.AddPlayerThirst (-50);
		PlayerFunctions.AddPlayerStamina (-50);
		Host.Wait (0.5f);
		Click (actionButton);
		Assert.Equal (53, PlayerFunctions.GetPlayerHunger ());
		// The bar's x scale is hunger over 100 times the bar's full-width factor: 53 gives 0.53 ×
		// 0.0491675 ≈ 0.0261, checked to four decimals.
		Assert.Equal (0.53f * 0.0491675f, GameObject.Find ("HungerBar").transform.localScale.x, 4);
		Assert.InRange (PlayerFunctions.GetPlayerStamina (), 59, 61);
		Assert.Equal (2, (int)Slot (0).ItemAmount);
		Assert.Contains ("You consumed Apple.", Chat);

		Select (1);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal (70, PlayerFunctions.GetPlayerThirst ());
		// The drunk bucket keeps a CurrentHealth of 4 after use.
		Assert.Equal (4, Slot (1).CurrentHealth);
		Assert.Contains ("You consumed water.", Chat);
	}

	[Fact]
	public void AFirstAidKitHealsWhenItsTimeIsUpAndPainkillersRegenerateHealth () {
		World (null, Stack (new Inventory_FirstAidKit (), 2), new Inventory_Painkillers ());
		ConsumeUI consume = GameObject.Find ("ConsumeUI").GetComponent<ConsumeUI> ();
		GameObject holder = consume.ConsumeHolder;
		// Health is lowered by 80 to 20. The kit's timer then runs, with 3.5 to 4 seconds still
		// shown after 3 seconds.
		PlayerFunctions.AddPlayerHealth (-80);
		Host.Wait (0.5f);
		Click (actionButton);
		Assert.True (holder.activeSelf);
		Host.Wait (3f);
		Assert.InRange (float.Parse (consume.ConsumeTimeLeftText.text), 3.5f, 4f);
		Host.Wait (3f);
		// Health is still 20 after 6 seconds and 90 after 7, so the kit adds 70 at the end of its
		// time. It uses one kit and hides the timer.
		Assert.Equal (20, PlayerFunctions.GetPlayerHealth ());
		Host.Wait (1f);
		Assert.Equal (90, PlayerFunctions.GetPlayerHealth ());
		Assert.Equal (1, (int)Slot (0).ItemAmount);
		Assert.False (holder.activeSelf);
		Assert.Equal ("0", consume.ConsumeTimeLeftText.text);

		Select (1);
		Host.Wait (1f);
		Click (actionButton);
		Host.Wait (3f);
		Assert.Equal ("empty", Slot (1).ItemName);
		Assert.Contains ("You used some Painkillers!", Chat);
		// Ten seconds after the painkillers were used, health has risen by only one point, from 90
		// to 91.
		Host.Wait (10f);
		Assert.Equal (91, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void WalkingAwayOrTheCancelButtonStopsAHeal () {
		World (null, Stack (new Inventory_FirstAidKit (), 2));
		GameObject holder = GameObject.Find ("ConsumeUI").GetComponent<ConsumeUI> ().ConsumeHolder;
		PlayerFunctions.AddPlayerHealth (-50);
		Host.Wait (0.5f);
		Click (actionButton);
		// Walking during the timer hides it. After waiting past the kit's full time, health is
		// still 50.
		Walk (1f);
		Assert.False (holder.activeSelf);
		Host.Wait (7f);
		Assert.Equal (50, PlayerFunctions.GetPlayerHealth ());

		Click (actionButton);
		Assert.True (holder.activeSelf);
		// The cancel button also stops the heal. Neither stopped heal used up a kit, so two
		// remain.
		Click (GameObject.Find ("ConsumeCancelButton"));
		Assert.False (holder.activeSelf);
		Host.Wait (7f);
		Assert.Equal (50, PlayerFunctions.GetPlayerHealth ());
		Assert.Equal (2, (int)Slot (0).ItemAmount);
	}

	// ---- P5 hazards ----

	[Fact]
	public void TheCaveTeleporterTakesThePlayerIntoTheRadiatedCaveAndBackOut () {
		GameObject world = null, cave = null, camLight = null;
		AmbienceSoundManager ambience = null;
		AudioClip caveSound = new AudioClip (), worldSound = new AudioClip ();
		// The cave points passed below are, as the later asserts show, the entrance ahead at z 5,
		// the arrival at (100, 0, 100), an exit 6.5 units east of it, and the way-out spot at z
		// −5.
		World (delegate {
			ambience = GameObject.Find ("EffectsSoundManager").GetComponent<AmbienceSoundManager> ();
			ambience.WorldAmbienceSound = worldSound;
			ambience.CaveAmbienceSound = caveSound;
			world = new GameObject ("WORLD");
			// In the cave the player faces east, where its exit is.
			cave = Scenes.CaveObjects (world, new Vector3 (0, 0, 5), new Vector3 (100, 0, 100), new Vector3 (106.5f, 0, 100), new Vector3 (0, 0, -5));
			// A YawDifference of 90 leaves the orbit camera's yaw at 90 after entering, so the
			// player walks on toward the exit.
			GameObject.Find ("CaveEntrance").GetComponent<CaveTeleporter> ().YawDifference = 90f;
			camLight = cave.transform.Find ("CAVE RADIATION").GetComponent<CaveRadiation> ().CamLight;
			// Gray is set as the outside ambient light so the later asserts can see it restored on
			// leaving.
			RenderSettings.ambientLight = Color.gray;
		});
		Assert.Same (worldSound, ambience.GetComponent<AudioSource> ().clip);
		// About 4 units per second for 1.1 seconds reaches the entrance at z 5.
		Walk (1.1f);
		Assert.True (Vector3.Distance (new Vector3 (100, 0, 100), player.transform.position) < 0.5f, "at " + player.transform.position);
		Assert.True (cave.activeSelf);
		Assert.False (world.activeSelf);
		Assert.True (camLight.activeSelf);
		Assert.Equal (Color.green, RenderSettings.fogColor);
		Assert.Equal (Color.black, RenderSettings.ambientLight);
		Assert.Same (caveSound, ambience.GetComponent<AudioSource> ().clip);
		Assert.True (MultiplayerMemory.instance.IsInCave);
		Assert.True (PlayerPrefsX.GetBool ("IsInCave"));
		Assert.Contains ("Entering cave.", Chat);
		Assert.Equal (90f, GameObject.Find ("Main Camera").GetComponent<OrbitCamera> ().GetYaw (), 1);

		// After 9.5 seconds inside, radiation is 99 and health is still 100.
		Host.Wait (9.5f);
		Assert.Equal (99, PlayerFunctions.GetPlayerRadiation ());
		Assert.Equal (100, PlayerFunctions.GetPlayerHealth ());

		// One second of walking east from x 100 reaches the exit, which returns the player near
		// (0, 0, −5) and restores the world, light, fog and sound.
		Walk (1f);
		Assert.True (Vector3.Distance (new Vector3 (0, 0, -5), player.transform.position) < 1f, "at " + player.transform.position);
		Assert.True (world.activeSelf);
		Assert.False (cave.activeSelf);
		Assert.False (camLight.activeSelf);
		Assert.Equal (Color.gray, RenderSettings.fogColor);
		Assert.Equal (Color.gray, RenderSettings.ambientLight);
		Assert.Same (worldSound, ambience.GetComponent<AudioSource> ().clip);
		Assert.False (GameObject.Find ("_PlayerManager").GetComponent<Player> ().IsInRadiation);
		Assert.False (PlayerPrefsX.GetBool ("IsInCave"));
	}

	[Fact]
	public void RadiationHurtsOnceTheProtectionIsGone () {
		// The cave shown, as while the player is in it.
		World (delegate { Scenes.CaveObjects (new GameObject ("WORLD"), new Vector3 (0, 0, 50), new Vector3 (100, 0, 100), new Vector3 (100, 0, 106), new Vector3 (0, 0, 50)).SetActive (true); });
		Assert.True (GameObject.Find ("_PlayerManager").GetComponent<Player> ().IsInRadiation);
		// After radiation is lowered by 99, it reads 0 after 9 seconds, and health then drops by
		// 10 every 9 seconds: 100, 90, 80.
		PlayerFunctions.AddPlayerRadiation (-99);
		Host.Wait (9f);
		Assert.Equal (0, PlayerFunctions.GetPlayerRadiation ());
		Assert.Equal (90, PlayerFunctions.GetPlayerHealth ());
		Host.Wait (9f);
		Assert.Equal (80, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void FallingOntoTheDeathFloorKillsThePlayerOnce () {
		// The room is joined first, so PhotonNetwork.player exists to carry the KilledBy property.
		JoinRoom ();
		World (delegate { Scenes.DeathFloorObject (new Vector3 (0, 0, 5)); });
		Walk (1f);
		Assert.Equal (-10, PlayerFunctions.GetPlayerHealth ());
		Assert.Equal ("Death", manager.GetComponent<MainMenuManager> ().WindowString);
		Assert.Equal ("falling", PhotonNetwork.player.CustomProperties ["KilledBy"]);
		Assert.Equal (1, PlayerPrefs.GetInt ("DontLoseInventory"));
		// Stepping off the floor and back on leaves health at −10, so the death is applied only
		// once.
		player.transform.position = Vector3.zero;
		Host.Step (2);
		player.transform.position = new Vector3 (0, 0, 5);
		Host.Step (2);
		Assert.Equal (-10, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void FireSetsThePlayerBurningUntilWaterPutsItOut () {
		World (delegate {
			// The fire is 2 units ahead and the water 8 ahead. A half-second walk reaches the
			// fire, and 1.1 seconds of burning costs 3 health.
			Scenes.FireObject (new Vector3 (0, 0, 2));
			Scenes.WaterObject (new Vector3 (0, 0, 8));
		});
		Walk (0.5f);
		Assert.True (player.GetComponent<PlayerFire> ().IsOnFire);
		Assert.Contains ("You are on fire!", Chat);
		Host.Wait (1.1f);
		Assert.Equal (97, PlayerFunctions.GetPlayerHealth ());
		// Another 1.5 seconds of walking reaches the water, which puts the fire out. Health then
		// stays unchanged.
		Walk (1.5f);
		Assert.False (player.GetComponent<PlayerFire> ().IsOnFire);
		Assert.Contains ("The fire is out.", Chat);
		int health = PlayerFunctions.GetPlayerHealth ();
		Host.Wait (3f);
		Assert.Equal (health, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void AnObjectHiddenAgainBeforeItShowsComesBackToItsPlace () {
		GameObject box = null;
		// Host.Build makes a bare scene rather than the match, so only the box exists.
		Host.Build (delegate { box = Make ("Box", typeof (MeshRenderer), typeof (ObjectHider)); });
		box.transform.position = new Vector3 (0, 2, 5);
		Host.Step ();
		// The box is hidden a second time 0.1 seconds after the first. Half a second later, it
		// must be back at (0, 2, 5).
		box.GetComponent<ObjectHider> ().SetHidden ();
		Host.Wait (0.1f);
		box.GetComponent<ObjectHider> ().SetHidden ();
		Host.Wait (0.5f);
		Assert.Equal (new Vector3 (0, 2, 5), box.transform.position);
	}

	// ---- P6 animals ----

	[Fact]
	public void AWolfThatSeesThePlayerChasesAndBitesAndDeadLeavesItsLootAndARespawner () {
		GameObject wolf = null;
		UnityEngine.Random.seed = 2;
		World (delegate {
			// The wolf stands 8 units ahead. The spawner prefab takes 20, which matches the 20
			// second wait before a Spawned_Wolf is expected and the spawner is gone.
			wolf = Scenes.AnimalObject ("Wolf", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenSee, new Vector3 (0, 0, 8), Scenes.AnimalSpawnerPrefab (20f), "Wolf skin;1;Sharp");
			// The registered prefab and the AnimalSpawners parent give the respawn path a prefab
			// to load and a place for the spawner.
			Host.RegisterPrefab ("Prefabs/Animals/Spawned_Wolf", new GameObject ("WolfPrefab"));
			new GameObject ("AnimalSpawners");
		}, new Inventory_StoneHatchet ());
		AnimalBrain brain = wolf.GetComponent<AnimalBrain> ();
		Host.Wait (4f);
		Assert.Equal (AnimalBrain.CurrentStates.Attack, brain.CurrentState);
		Assert.Equal ("bite", wolf.GetComponent<Animation> ().playing);
		Assert.InRange (PlayerFunctions.GetPlayerHealth (), 80, 95);

		// GetHit returns the wolf's remaining health, and 150 damage leaves less than 1. After one
		// step it plays die, its brain is off and its loot is on.
		Assert.True (brain.GetHit (150) < 1);
		Host.Step ();
		Assert.Equal ("die", wolf.GetComponent<Animation> ().playing);
		Assert.False (brain.enabled);
		Assert.True (wolf.GetComponent<AnimalLoot> ().enabled);
		Transform spawner = GameObject.Find ("AnimalSpawners").transform.GetChild (0);
		Assert.Equal ("Spawned_Wolf", spawner.GetComponent<AnimalSpawner> ().AnimalToRespawn);

		Assert.Equal (wolf, hit.GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		Host.Wait (1f);
		// The dead wolf is still the object touched by the hit trigger, so one action press takes
		// its skin into cell 1 and retags it InactiveResource.
		Click (actionButton);
		Assert.Equal ("Wolf skin", Slot (1).ItemName);
		Assert.Equal ("InactiveResource", wolf.tag);

		Host.Wait (20f);
		Assert.NotNull (GameObject.Find ("Spawned_Wolf"));
		Assert.True (spawner == null);
	}

	[Fact]
	public void ADeerFleesOnSightWhileABoarOnlyChargesOnceHitAndAWallHidesThePlayer () {
		GameObject deer = null, boar = null, wolf = null;
		UnityEngine.Random.seed = 3;
		World (delegate {
			// The deer is 8 units east and the boar 8 units west. The wolf is 7 units behind and
			// turned away, with a wall between it and the player.
			deer = Scenes.AnimalObject ("Deer", AnimalBrain.ChaseFleeTypes.Flee, new Vector3 (8, 0, 0), null);
			boar = Scenes.AnimalObject ("Boar", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenHit, new Vector3 (-8, 0, 0), null);
			wolf = Scenes.AnimalObject ("Wolf", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenSee, new Vector3 (0, 0, -7), null);
			wolf.transform.eulerAngles = new Vector3 (0, 180, 0);
			GameObject wall = Make ("Wall", typeof (BoxCollider));
			// A collider 6 wide, 4 high and 0.5 deep at z −3 stands between the player at the
			// origin and the wolf at z −7. The wolf stays calm and health stays 100.
			wall.GetComponent<BoxCollider> ().size = new Vector3 (6, 4, 0.5f);
			wall.transform.position = new Vector3 (0, 1, -3);
		});
		Host.Wait (2f);
		Assert.Equal (AnimalBrain.CurrentStates.Flee, deer.GetComponent<AnimalBrain> ().CurrentState);
		Assert.Equal ("run", deer.GetComponent<Animation> ().playing);
		Assert.True (deer.transform.position.magnitude > 12f, "deer at " + deer.transform.position);
		AnimalBrain.CurrentStates[] calm = { AnimalBrain.CurrentStates.Idle, AnimalBrain.CurrentStates.Roam };
		Assert.Contains (boar.GetComponent<AnimalBrain> ().CurrentState, calm);
		Assert.Contains (wolf.GetComponent<AnimalBrain> ().CurrentState, calm);
		Assert.Equal (100, PlayerFunctions.GetPlayerHealth ());

		// A hit alone switches the boar to Chase at once. Within 4 seconds it reaches the player
		// and attacks.
		boar.GetComponent<AnimalBrain> ().GetHit (10);
		Assert.Equal (AnimalBrain.CurrentStates.Chase, boar.GetComponent<AnimalBrain> ().CurrentState);
		Host.Wait (4f);
		Assert.Equal (AnimalBrain.CurrentStates.Attack, boar.GetComponent<AnimalBrain> ().CurrentState);
		Assert.True (PlayerFunctions.GetPlayerHealth () < 100);
	}

	[Fact]
	public void ADeerOnAHillFleesStraightAwayFromThePlayer () {
		GameObject deer = null;
		World (delegate {
			// Terrain at height 45 holds the deer at (8, 45, 8). Fleeing straight away from the
			// player at the origin gives a yaw of atan2 (8, 8) = 45 degrees.
			Make ("Hill", typeof (Terrain)).transform.position = new Vector3 (0, 45, 0);
			deer = Scenes.AnimalObject ("Deer", AnimalBrain.ChaseFleeTypes.Flee, new Vector3 (8, 45, 8), null);
		});
		Host.Wait (1.5f);
		Assert.Equal (AnimalBrain.CurrentStates.Flee, deer.GetComponent<AnimalBrain> ().CurrentState);
		Assert.Equal (45f, deer.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ARoamingAnimalTurnsAroundAtARockInItsWay () {
		GameObject boar = null, rock = null;
		UnityEngine.Random.seed = 1;
		World (delegate {
			boar = Scenes.AddAnimalFeeler (Scenes.AnimalObject ("Boar", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenHit, new Vector3 (0, 0, 50), null));
			// A view radius of 0.1 keeps the boar from seeing the player, so it keeps roaming. The
			// rock starts 100 units away, out of its path.
			boar.transform.Find ("View").GetComponent<SphereCollider> ().radius = 0.1f;
			rock = Scenes.RockObject (new Vector3 (0, 0, -100), "any");
		});
		Assert.Equal (AnimalBrain.CurrentStates.Roam, boar.GetComponent<AnimalBrain> ().CurrentState);
		float yaw = boar.transform.eulerAngles.y;
		// The rock is placed 1.6 units straight ahead. Within three steps the boar faces the
		// opposite way, 180 degrees from its old yaw.
		rock.transform.position = boar.transform.position + boar.transform.forward * 1.6f;
		Host.Step (3);
		Assert.Equal (180f, Mathf.Abs (Mathf.DeltaAngle (yaw, boar.transform.eulerAngles.y)), 1);
		float near = Vector3.Distance (rock.transform.position, boar.transform.position);
		Host.Wait (0.5f);
		// Half a second later, the boar must be more than 2 units farther from the rock than right
		// after turning.
		Assert.True (Vector3.Distance (rock.transform.position, boar.transform.position) > near + 2f);
	}
}
