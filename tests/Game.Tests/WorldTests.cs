using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The player in the world: move, interact, gather, eat and heal, hazards, animals (P1–P6).</summary>
public class WorldTests : GameTest {

	GameObject player, hit, manager, chat;
	GameObject actionButton, takeButton, jumpButton, crouchButton, runButton;

	/// <summary>The match scene (build index 3) without its world objects, with the player's hotbar slots given;
	/// more adds objects to it.</summary>
	void World (Action more, params Inventory_Item[] slots) {
		Host.RegisterScene ("LOBBY", 3, delegate {
			GameScene scene = Scenes.Match ();
			manager = scene.Manager;
			chat = scene.ChatPanel;
			List<Inventory_Item> items = new List<Inventory_Item> ();
			for (int i = 0; i < 16; i++) items.Add (i < slots.Length ? slots [i] : new Inventory_Empty ());
			scene.Memory.GetComponent<MultiplayerMemory> ().PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString (items);
			actionButton = GameObject.Find ("ActionButtonImage");
			takeButton = GameObject.Find ("SecondaryActionButtonImage");
			jumpButton = GameObject.Find ("JumpButtonImage");
			crouchButton = GameObject.Find ("CrouchButtonImage");
			runButton = GameObject.Find ("RunButtonImage");
			player = scene.Player;
			hit = scene.Hit;
			if (more != null) more ();
		});
		Host.LoadScene ("LOBBY");
		Host.Step (3);
	}

	static Inventory_Item Stack (Inventory_Item item, int amount) {
		item.ItemAmount = amount;
		return item;
	}

	static Inventory_Item Worn (Inventory_Item item, int health) {
		item.CurrentHealth = health;
		return item;
	}

	static Inventory_Item Slot (int cell) { return InventoryItemFunctions.GetInventoryItems (0) [cell]; }

	/// <summary>Picks a quick-slot cell as a press on it does.</summary>
	static void Select (int cell) {
		GameObject.Find ("ConstantInventory").GetComponent<ConstantInventoryPrefab> ().SetNewCellActive (cell);
	}

	string Chat { get { return chat.GetComponent<ChatPanelPrefab> ().chatBoxText.text; } }

	/// <summary>Game seconds of walking forward at full input; returns the distance gone.</summary>
	float Walk (float seconds) {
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
		Assert.InRange (Walk (1f), 3.8f, 4.2f);
		Assert.Equal (1f, player.GetComponent<Animator> ().GetFloat ("Forward"), 1);

		Click (runButton);
		Assert.InRange (Walk (1f), 1.8f, 2.2f);

		Click (crouchButton);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsCrouching);
		Assert.InRange (Walk (1f), 0.9f, 1.1f);
		Assert.True (player.GetComponent<Animator> ().GetBool ("Crouch"));

		Host.Wait (0.3f);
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
		manager.GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "GameMainMenu", string.Empty);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsAnyWindowOpen);
		Assert.Equal (0f, Walk (1f));
		Click (runButton);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsRunning);
		manager.GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "GameMainMenu", string.Empty);
		Assert.InRange (Walk (1f), 3.8f, 4.2f);
	}

	// ---- P2 interact ----

	static GameObject Crate (string name, float z, params string[] loot) {
		GameObject crate = Make (name, typeof (BoxCollider), typeof (AudioSource), typeof (InworldItem), typeof (Loot_Crate));
		crate.GetComponent<InworldItem> ().ItemName = "Loot crate";
		crate.GetComponent<Loot_Crate> ().itemsAndAmounts = new List<string> (loot);
		crate.GetComponent<Loot_Crate> ().thisItemsAndAmounts = new List<string> ();
		crate.transform.position = new Vector3 (0, 0, z);
		return crate;
	}

	[Fact]
	public void TheActionButtonTakesALootStackFromTheCrateInFront () {
		GameObject crate = null;
		World (delegate { crate = Crate ("Crate_1", 1.2f, "Apple;3", "Log;2"); });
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
		Assert.True (crate == null);
		Assert.Equal ("ActionButtonImage_Use", actionButton.name);
	}

	[Fact]
	public void TheActionButtonTurnsADoorAndTheTakeButtonPicksItUp () {
		GameObject door = null;
		World (delegate {
			door = Make ("Door_1", typeof (BoxCollider), typeof (InworldItem), typeof (Door_Open), typeof (Door));
			door.GetComponent<InworldItem> ().ItemName = "Wooden door";
			door.transform.position = new Vector3 (0, 0, 1.2f);
			door.transform.eulerAngles = new Vector3 (0, 30, 0);
		}, new Inventory_StoneHatchet ());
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
		GameObject water = null;
		World (delegate {
			water = Make ("Daylight Water", typeof (BoxCollider), typeof (InworldItem), typeof (Water_Collect));
			water.GetComponent<InworldItem> ().ItemName = "Daylight Water";
			water.transform.position = new Vector3 (0, 0, 1.2f);
		}, new Inventory_WoodenBucket (), new Inventory_StoneHatchet (), Worn (new Inventory_Waterskin (), 4));
		GameObject hand = GameObject.Find ("WeaponHolder");
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Wooden bucket of water", Slot (0).ItemName);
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
		Select (2);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal ("Waterskin", Slot (2).ItemName);
		Assert.Equal (15, Slot (2).CurrentHealth);
	}

	// ---- P3 gather ----

	static GameObject Resource (string name, string tag, Type kind) {
		GameObject thing = Make (name, typeof (BoxCollider), typeof (AudioSource), kind);
		thing.tag = tag;
		thing.transform.position = new Vector3 (0, 0, 1.2f);
		return thing;
	}

	/// <summary>Presses the action button and lets the swing (the held tool's fireTime) end.</summary>
	void Swing () {
		Click (actionButton);
		Host.Wait ((float)WeaponController.instance.CurrentItem.fireTime);
	}

	[Fact]
	public void SwingingAHatchetAtATreeAddsLogsAndWearsTheHatchet () {
		World (delegate { Resource ("Tree_1", "tree", typeof (Tree)); }, new Inventory_StoneHatchet ());
		Assert.Equal ("ActionButtonImage_Use", actionButton.name);
		UnityEngine.Random.seed = 1;
		for (int i = 0; i < 6; i++) Swing ();
		Assert.Equal (3000 - 6 * 30, Slot (0).CurrentHealth);
		Assert.Equal ("Log", Slot (1).ItemName);
		Assert.True (Slot (1).ItemAmount > 0);
		Assert.Contains (" wood!", Chat);
	}

	[Fact]
	public void APickaxeMinesARockOfItsKindWhileAHatchetAndObsidianWithoutSteelGiveNothing () {
		GameObject rock = null;
		World (delegate { rock = Resource ("Rock_1", "rock", typeof (Rock)); }, new Inventory_StonePickaxe (), new Inventory_StoneHatchet ());
		rock.GetComponent<Rock> ().typeOfResource = "coal";
		Swing ();
		Assert.Equal ("Coal", Slot (2).ItemName);
		Assert.Equal (2970, Slot (0).CurrentHealth);

		rock.GetComponent<Rock> ().typeOfResource = "obsidian";
		Swing ();
		Assert.Contains ("You need to use steel to mine this.", Chat);
		Assert.Equal ("empty", Slot (3).ItemName);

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
		PlayerFunctions.AddPlayerHunger (-50);
		PlayerFunctions.AddPlayerThirst (-50);
		PlayerFunctions.AddPlayerStamina (-50);
		Host.Wait (0.5f);
		Click (actionButton);
		Assert.Equal (53, PlayerFunctions.GetPlayerHunger ());
		Assert.Equal (0.53f * 0.0491675f, GameObject.Find ("HungerBar").transform.localScale.x, 4);
		Assert.InRange (PlayerFunctions.GetPlayerStamina (), 59, 61);
		Assert.Equal (2, (int)Slot (0).ItemAmount);
		Assert.Contains ("You consumed Apple.", Chat);

		Select (1);
		Host.Wait (1f);
		Click (actionButton);
		Assert.Equal (70, PlayerFunctions.GetPlayerThirst ());
		Assert.Equal (4, Slot (1).CurrentHealth);
		Assert.Contains ("You consumed water.", Chat);
	}

	[Fact]
	public void AFirstAidKitHealsWhenItsTimeIsUpAndPainkillersRegenerateHealth () {
		World (null, Stack (new Inventory_FirstAidKit (), 2), new Inventory_Painkillers ());
		ConsumeUI consume = GameObject.Find ("ConsumeUI").GetComponent<ConsumeUI> ();
		GameObject holder = consume.ConsumeHolder;
		PlayerFunctions.AddPlayerHealth (-80);
		Host.Wait (0.5f);
		Click (actionButton);
		Assert.True (holder.activeSelf);
		Host.Wait (3f);
		Assert.InRange (float.Parse (consume.ConsumeTimeLeftText.text), 3.5f, 4f);
		Host.Wait (3f);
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
		Walk (1f);
		Assert.False (holder.activeSelf);
		Host.Wait (7f);
		Assert.Equal (50, PlayerFunctions.GetPlayerHealth ());

		Click (actionButton);
		Assert.True (holder.activeSelf);
		Click (GameObject.Find ("ConsumeCancelButton"));
		Assert.False (holder.activeSelf);
		Host.Wait (7f);
		Assert.Equal (50, PlayerFunctions.GetPlayerHealth ());
		Assert.Equal (2, (int)Slot (0).ItemAmount);
	}

	// ---- P5 hazards ----

	static GameObject Trigger (string name, Vector3 at, Vector3 size, params Type[] components) {
		GameObject zone = Make (name, typeof (BoxCollider));
		zone.GetComponent<BoxCollider> ().isTrigger = true;
		zone.GetComponent<BoxCollider> ().size = size;
		zone.transform.position = at;
		foreach (Type t in components) zone.AddComponent (t);
		return zone;
	}

	[Fact]
	public void TheCaveTeleporterTakesThePlayerIntoTheRadiatedCaveAndBackOut () {
		GameObject world = null, cave = null, camLight = null;
		AmbienceSoundManager ambience = null;
		AudioClip caveSound = new AudioClip (), worldSound = new AudioClip ();
		World (delegate {
			ambience = GameObject.Find ("EffectsSoundManager").GetComponent<AmbienceSoundManager> ();
			ambience.WorldAmbienceSound = worldSound;
			ambience.CaveAmbienceSound = caveSound;
			world = new GameObject ("WORLD");
			cave = new GameObject ("CAVE");
			camLight = new GameObject ("CamLight");
			camLight.SetActive (false);
			GameObject radiation = Make ("CAVE RADIATION", typeof (CaveRadiation));
			radiation.GetComponent<CaveRadiation> ().CamLight = camLight;
			radiation.GetComponent<CaveRadiation> ().RadFogColor = Color.green;
			radiation.transform.parent = cave.transform;
			CaveTeleporter way = Trigger ("CaveEntrance", new Vector3 (0, 0, 5), new Vector3 (4, 2, 1), typeof (CaveTeleporter)).GetComponent<CaveTeleporter> ();
			way.TeleportToLocation = new Vector3 (100, 0, 100);
			way.YawDifference = 90f;
			way.WorldParent = world; way.CaveParent = cave;
			way.transform.parent = world.transform;
			way = Trigger ("CaveExit", new Vector3 (105, 0, 100), new Vector3 (1, 2, 4), typeof (CaveTeleporter)).GetComponent<CaveTeleporter> ();
			way.TeleportToLocation = new Vector3 (0, 0, -5);
			way.TeleportingToCave = false;
			way.NormalFogColor = Color.gray;
			way.WorldParent = world; way.CaveParent = cave;
			way.transform.parent = cave.transform;
			cave.SetActive (false);
		});
		Assert.Same (worldSound, ambience.GetComponent<AudioSource> ().clip);
		Walk (1.1f);
		Assert.True (Vector3.Distance (new Vector3 (100, 0, 100), player.transform.position) < 0.5f, "at " + player.transform.position);
		Assert.True (cave.activeSelf);
		Assert.False (world.activeSelf);
		Assert.True (camLight.activeSelf);
		Assert.Equal (Color.green, RenderSettings.fogColor);
		Assert.Same (caveSound, ambience.GetComponent<AudioSource> ().clip);
		Assert.True (MultiplayerMemory.instance.IsInCave);
		Assert.True (PlayerPrefsX.GetBool ("IsInCave"));
		Assert.Contains ("Entering cave.", Chat);
		Assert.Equal (90f, GameObject.Find ("Main Camera").GetComponent<OrbitCamera> ().GetYaw (), 1);

		Host.Wait (9.5f);
		Assert.Equal (99, PlayerFunctions.GetPlayerRadiation ());
		Assert.Equal (100, PlayerFunctions.GetPlayerHealth ());

		Walk (1f);
		Assert.True (Vector3.Distance (new Vector3 (0, 0, -5), player.transform.position) < 1f, "at " + player.transform.position);
		Assert.True (world.activeSelf);
		Assert.False (cave.activeSelf);
		Assert.False (camLight.activeSelf);
		Assert.Equal (Color.gray, RenderSettings.fogColor);
		Assert.Same (worldSound, ambience.GetComponent<AudioSource> ().clip);
		Assert.False (GameObject.Find ("_PlayerManager").GetComponent<Player> ().IsInRadiation);
		Assert.False (PlayerPrefsX.GetBool ("IsInCave"));
	}

	[Fact]
	public void RadiationHurtsOnceTheProtectionIsGone () {
		World (delegate {
			Make ("CAVE RADIATION", typeof (CaveRadiation)).GetComponent<CaveRadiation> ().CamLight = new GameObject ("CamLight");
		});
		Assert.True (GameObject.Find ("_PlayerManager").GetComponent<Player> ().IsInRadiation);
		PlayerFunctions.AddPlayerRadiation (-99);
		Host.Wait (9f);
		Assert.Equal (0, PlayerFunctions.GetPlayerRadiation ());
		Assert.Equal (90, PlayerFunctions.GetPlayerHealth ());
		Host.Wait (9f);
		Assert.Equal (80, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void FallingOntoTheDeathFloorKillsThePlayerOnce () {
		JoinRoom ();
		World (delegate { Trigger ("DeathFloor", new Vector3 (0, 0, 3), new Vector3 (4, 1, 1), typeof (DeathFloor)).GetComponent<DeathFloor> ().DontLoseInventory = true; });
		Walk (1f);
		Assert.Equal (-10, PlayerFunctions.GetPlayerHealth ());
		Assert.Equal ("Death", manager.GetComponent<MainMenuManager> ().WindowString);
		Assert.Equal ("falling", PhotonNetwork.player.CustomProperties ["KilledBy"]);
		Assert.Equal (1, PlayerPrefs.GetInt ("DontLoseInventory"));
		player.transform.position = Vector3.zero;
		Host.Step (2);
		player.transform.position = new Vector3 (0, 0, 3);
		Host.Step (2);
		Assert.Equal (-10, PlayerFunctions.GetPlayerHealth ());
	}

	[Fact]
	public void FireSetsThePlayerBurningUntilWaterPutsItOut () {
		World (delegate {
			Trigger ("Campfire", new Vector3 (0, 0, 2), new Vector3 (1, 1, 1), typeof (FireCollision));
			Trigger ("Pond", new Vector3 (0, 0, 8), new Vector3 (4, 1, 1), typeof (WaterCollision));
		});
		Walk (0.5f);
		Assert.True (player.GetComponent<PlayerFire> ().IsOnFire);
		Assert.Contains ("You are on fire!", Chat);
		Host.Wait (1.1f);
		Assert.Equal (97, PlayerFunctions.GetPlayerHealth ());
		Walk (1.5f);
		Assert.False (player.GetComponent<PlayerFire> ().IsOnFire);
		Assert.Contains ("The fire is out.", Chat);
		int health = PlayerFunctions.GetPlayerHealth ();
		Host.Wait (3f);
		Assert.Equal (health, PlayerFunctions.GetPlayerHealth ());
	}

	// ---- P6 animals ----

	/// <summary>An animal as its prefab holds it: a short body, its animations, a switched-off agent and loot,
	/// and a wide view trigger on the Ignore Raycast layer. It leaves spawnerPrefab where it dies.</summary>
	static GameObject Animal (string name, AnimalBrain.ChaseFleeTypes agro, Vector3 at, GameObject spawnerPrefab, params string[] loot) {
		GameObject animal = Make (name, typeof (CharacterController), typeof (Animation), typeof (UnityEngine.AI.NavMeshAgent), typeof (InworldItem), typeof (AnimalLoot), typeof (AnimalBrain));
		animal.tag = "animal";
		animal.transform.position = at;
		animal.GetComponent<CharacterController> ().height = 0.8f;
		animal.GetComponent<CharacterController> ().center = new Vector3 (0, 0.4f, 0);
		animal.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
		animal.GetComponent<AnimalLoot> ().enabled = false;
		animal.GetComponent<AnimalLoot> ().ItemsAndAmounts.AddRange (loot);
		animal.GetComponent<InworldItem> ().ItemName = name;
		AnimalBrain brain = animal.GetComponent<AnimalBrain> ();
		brain.AgroType = agro;
		brain.AnimalName = name;
		brain.AnimalRespawnName = "Spawned_" + name;
		brain.AnimalSpawner = spawnerPrefab;
		brain.IdleAnimations.Add ("idle");
		brain.AttackAnimations.Add ("bite");
		brain.WalkAnimation = "walk"; brain.RunAnimation = "run"; brain.DeathAnimation = "die";
		GameObject view = Make ("View", typeof (SphereCollider), typeof (AnimalView));
		view.layer = 2;
		view.GetComponent<SphereCollider> ().isTrigger = true;
		view.GetComponent<SphereCollider> ().radius = 10f;
		view.transform.parent = animal.transform;
		view.transform.localPosition = Vector3.zero;
		return animal;
	}

	static GameObject SpawnerPrefab (float delay) {
		GameObject prefab = Make ("AnimalSpawner", typeof (AnimalSpawner));
		prefab.GetComponent<AnimalSpawner> ().RespawnDelay = delay;
		Host.RegisterPrefab ("Prefabs/Animals/AnimalSpawner", prefab);
		return prefab;
	}

	[Fact]
	public void AWolfThatSeesThePlayerChasesAndBitesAndDeadLeavesItsLootAndARespawner () {
		GameObject wolf = null;
		UnityEngine.Random.seed = 2;
		World (delegate {
			wolf = Animal ("Wolf", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenSee, new Vector3 (0, 0, 8), SpawnerPrefab (20f), "Wolf skin;1;Sharp");
			Host.RegisterPrefab ("Prefabs/Animals/Spawned_Wolf", new GameObject ("WolfPrefab"));
			new GameObject ("AnimalSpawners");
		}, new Inventory_StoneHatchet ());
		AnimalBrain brain = wolf.GetComponent<AnimalBrain> ();
		Host.Wait (4f);
		Assert.Equal (AnimalBrain.CurrentStates.Attack, brain.CurrentState);
		Assert.Equal ("bite", wolf.GetComponent<Animation> ().playing);
		Assert.InRange (PlayerFunctions.GetPlayerHealth (), 80, 95);

		Assert.True (brain.GetHit (150) < 1);
		Host.Step ();
		Assert.Equal ("die", wolf.GetComponent<Animation> ().playing);
		Assert.False (brain.enabled);
		Assert.True (wolf.GetComponent<AnimalLoot> ().enabled);
		Transform spawner = GameObject.Find ("AnimalSpawners").transform.GetChild (0);
		Assert.Equal ("Spawned_Wolf", spawner.GetComponent<AnimalSpawner> ().AnimalToRespawn);

		Assert.Equal (wolf, hit.GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		Host.Wait (1f);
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
			deer = Animal ("Deer", AnimalBrain.ChaseFleeTypes.Flee, new Vector3 (8, 0, 0), null);
			boar = Animal ("Boar", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenHit, new Vector3 (-8, 0, 0), null);
			wolf = Animal ("Wolf", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenSee, new Vector3 (0, 0, -7), null);
			wolf.transform.eulerAngles = new Vector3 (0, 180, 0);
			GameObject wall = Make ("Wall", typeof (BoxCollider));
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

		boar.GetComponent<AnimalBrain> ().GetHit (10);
		Assert.Equal (AnimalBrain.CurrentStates.Chase, boar.GetComponent<AnimalBrain> ().CurrentState);
		Host.Wait (4f);
		Assert.Equal (AnimalBrain.CurrentStates.Attack, boar.GetComponent<AnimalBrain> ().CurrentState);
		Assert.True (PlayerFunctions.GetPlayerHealth () < 100);
	}

	[Fact]
	public void ARoamingAnimalTurnsAroundAtARockInItsWay () {
		GameObject boar = null, rock = null;
		UnityEngine.Random.seed = 1;
		World (delegate {
			boar = Animal ("Boar", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenHit, new Vector3 (0, 0, 50), null);
			boar.transform.GetChild (0).GetComponent<SphereCollider> ().radius = 0.1f;
			GameObject feeler = Make ("Feeler", typeof (BoxCollider), typeof (AnimalObstacle));
			feeler.GetComponent<BoxCollider> ().isTrigger = true;
			feeler.GetComponent<BoxCollider> ().size = new Vector3 (0.6f, 0.6f, 0.6f);
			feeler.transform.parent = boar.transform;
			feeler.transform.localPosition = new Vector3 (0, 0.4f, 1f);
			rock = Make ("Rock_1", typeof (BoxCollider));
			rock.tag = "rock";
			rock.transform.position = new Vector3 (0, 0, -100);
		});
		Assert.Equal (AnimalBrain.CurrentStates.Roam, boar.GetComponent<AnimalBrain> ().CurrentState);
		float yaw = boar.transform.eulerAngles.y;
		rock.transform.position = boar.transform.position + boar.transform.forward * 1.6f;
		Host.Step (3);
		Assert.Equal (180f, Mathf.Abs (Mathf.DeltaAngle (yaw, boar.transform.eulerAngles.y)), 1);
		float near = Vector3.Distance (rock.transform.position, boar.transform.position);
		Host.Wait (0.5f);
		Assert.True (Vector3.Distance (rock.transform.position, boar.transform.position) > near + 2f);
	}
}
