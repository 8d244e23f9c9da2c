using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world objects of the match scene (LOBBY) that the jobs use, one of each, laid out round the player's spawn at
/// the origin. The player faces north (+z) with the camera behind it, which stays so unless the "Mouse X" axis turns
/// it: the stick's Vertical axis walks north (1) or south (-1), Horizontal east (1) or west (-1), 4 m a second, and
/// the player turns to face the way it walks. The trigger in front of the player (1 m ahead, 1 m wide) touches an
/// object whose middle is 0.5 to 2 m ahead, so each object sits 1.2 m past a whole 4 m walk: from the spawn, or from
/// the object before it on the same road, a walk of whole seconds ends with the next object touched, and no other.
///
///                                   N (+z)
///                      guns         (0, 21.2)   a pistol, ammo and a red dot scope (LootStack_2)
///                      anvil        (0, 17.2)
///                      forge        (0, 13.2)
///                      rock         (0,  9.2)   iron ore, for a pickaxe
///                      tree         (0,  5.2)   for a hatchet
///                      loot stack   (0,  1.2)   the tools and stones, in front of the spawn
///   W (-x)  death floor (-34, 0) .. build place (-4..-24, 0) .. SPAWN (0, 0) .. bear (5.2, 0)  E (+x)
///           and further east: fire (9.2, 0), water (13.2, 0), the wolf's pen (x 35..45, z -5..5)
///                      crate        (0, -5.2)   random loot, once
///                      door         (0, -9.2)
///                      cave entrance (0, -17.2)  into the cave at (100, 100), whose exit
///                                                 6 m north leads back to (0, -13)
///                                   S (-z)
///
/// Walking on along a road passes through the object used (nothing here blocks a walk). Only the player's body, not
/// the trigger in front, sets off the flames in the middle of the fire, the water that puts a fire out, the cave
/// entrance and the death floor. The build place is the clear ground west of the spawn: standing on the west road, a
/// building piece held is shown where the camera looks, some 10 m to the north (look down with "Mouse Y" first). The
/// wolf roams inside its low fence and chases a player that comes within 10 m of it.
/// </summary>
public static partial class Scenes {

	/// <summary>Called by the match scene's builder after the player and the HUD are made.</summary>
	public static void BuildWorld () {
		// The world's chances (a swing's logs, a crate's loot, where the wolf roams) come out the same on every run.
		UnityEngine.Random.seed = 5;
		GroundObject ();
		FoundationPrefabs ();
		GameObject world = new GameObject ("WORLD");
		new GameObject ("AnimalSpawners");
		GameObject guns = LootStackObject (new Vector3 (0, 0, 21.2f), "Pistol;1", "Ammo;30", "Red dot scope;1");
		guns.name = "LootStack_2";
		foreach (GameObject thing in new[] {
			LootStackObject (new Vector3 (0, 0, 1.2f), "Stone Hatchet;1", "Stone Pickaxe;1", "Stone hammer;1", "Wooden bucket;1", "Stone;20"),
			guns,
			TreeObject (new Vector3 (0, 0, 5.2f)),
			RockObject (new Vector3 (0, 0, 9.2f), "iron ore"),
			ForgeObject (new Vector3 (0, 0, 13.2f)),
			AnvilObject (new Vector3 (0, 0, 17.2f)),
			MobObject ("Bear", new Vector3 (5.2f, 0, 0), 20, true),
			FireObject (new Vector3 (9.2f, 0, 0)),
			WaterObject (new Vector3 (13.2f, 0, 0)),
			AddAnimalFeeler (AnimalObject ("Wolf", AnimalBrain.ChaseFleeTypes.ChaseAttackWhenSee, new Vector3 (40, 0, 0), AnimalSpawnerPrefab (300f), "Wolf skin;1;ANY")),
			Fence ("Fence N", new Vector3 (40, 0, 5), new Vector3 (11, 0.8f, 1)),
			Fence ("Fence S", new Vector3 (40, 0, -5), new Vector3 (11, 0.8f, 1)),
			Fence ("Fence E", new Vector3 (45, 0, 0), new Vector3 (1, 0.8f, 11)),
			Fence ("Fence W", new Vector3 (35, 0, 0), new Vector3 (1, 0.8f, 11)),
			CrateObject (new Vector3 (0, 0, -5.2f)),
			DoorObject (new Vector3 (0, 0, -9.2f), 0f),
			DeathFloorObject (new Vector3 (-34, 0, 0))
		}) thing.transform.parent = world.transform;
		CaveObjects (world, new Vector3 (0, 0, -17.2f), new Vector3 (100, 0, 100), new Vector3 (100, 0, 106), new Vector3 (0, 0, -13));
	}

	/// <summary>The ground everything stands on: a flat terrain at height 0 (what a building piece is set on) with its
	/// collider, which the camera's aim meets.</summary>
	public static GameObject GroundObject () {
		GameObject ground = Make ("WorldFloor", null, typeof (BoxCollider), typeof (Terrain));
		ground.GetComponent<BoxCollider> ().size = new Vector3 (400, 1, 400);
		ground.GetComponent<BoxCollider> ().center = new Vector3 (0, -0.5f, 0);
		return ground;
	}

	/// <summary>A place to build: the wooden foundation's preview, held while the foundation is chosen on the hotbar, and
	/// the foundation placed, whose box takes a hatchet's blows.</summary>
	public static GameObject FoundationPrefabs () {
		GameObject preview = Make ("Deployable_Wooden foundation", null, typeof (MeshRenderer), typeof (Deployable_BuildingComponent), typeof (DeployableObjectController));
		preview.GetComponent<Deployable_BuildingComponent> ().StayOnFloor = true;
		preview.GetComponent<Deployable_BuildingComponent> ().DontNeedSnapping = true;
		preview.transform.localScale = new Vector3 (4, 1, 4);
		Host.RegisterPrefab ("Prefabs/Deployables/Deployable_Wooden foundation", preview);
		GameObject placed = Make ("Deployed_Wooden foundation", null, typeof (BuildingDamageObject));
		GameObject box = Make ("FoundationBox", placed.transform, typeof (BoxCollider));
		box.GetComponent<BoxCollider> ().size = new Vector3 (4, 1, 4);
		box.tag = "BuildingFoundation";
		box.transform.localPosition = new Vector3 (0, 1.25f, 0);
		Host.RegisterPrefab ("Prefabs/Deployed/Wooden foundation", placed);
		return preview;
	}

	/// <summary>A world object at a place, with its colliders and scripts.</summary>
	static GameObject Thing (string name, Vector3 at, params Type[] components) {
		GameObject go = Make (name, null, components);
		go.transform.position = at;
		return go;
	}

	/// <summary>A trigger box at a place that only the bodies walking into it set off.</summary>
	static GameObject Trigger (string name, Vector3 at, Vector3 size, params Type[] components) {
		GameObject zone = Thing (name, at, typeof (BoxCollider));
		zone.GetComponent<BoxCollider> ().isTrigger = true;
		zone.GetComponent<BoxCollider> ().size = size;
		foreach (Type t in components) zone.AddComponent (t);
		return zone;
	}

	/// <summary>A stack of loot lying about ("name;amount" each): the action button takes one stack a press, and the last
	/// one takes the stack away.</summary>
	public static GameObject LootStackObject (Vector3 at, params string[] loot) {
		GameObject stack = Thing ("LootStack_1", at, typeof (BoxCollider), typeof (AudioSource), typeof (InworldItem), typeof (Loot_Crate));
		stack.GetComponent<InworldItem> ().ItemName = "Loot crate";
		stack.GetComponent<Loot_Crate> ().itemsAndAmounts = new List<string> (loot);
		stack.GetComponent<Loot_Crate> ().thisItemsAndAmounts = new List<string> ();
		return stack;
	}

	/// <summary>A tree: a hatchet's swing gets logs.</summary>
	public static GameObject TreeObject (Vector3 at) {
		GameObject tree = Thing ("Tree_1", at, typeof (BoxCollider), typeof (AudioSource), typeof (Tree));
		tree.tag = "tree";
		return tree;
	}

	/// <summary>A rock: a pickaxe's swing gets the resource named ("any", "coal", "lead", "iron ore",
	/// "obsidian").</summary>
	public static GameObject RockObject (Vector3 at, string resource) {
		GameObject rock = Thing ("Rock_1", at, typeof (BoxCollider), typeof (AudioSource), typeof (Rock));
		rock.tag = "rock";
		rock.GetComponent<Rock> ().typeOfResource = resource;
		return rock;
	}

	/// <summary>Water: the action button fills a held bucket or tops up a waterskin, and a body walking into it (the
	/// "Water" trigger) has its fire put out.</summary>
	public static GameObject WaterObject (Vector3 at) {
		GameObject water = Thing ("Daylight Water", at, typeof (BoxCollider), typeof (InworldItem), typeof (Water_Collect));
		water.GetComponent<InworldItem> ().ItemName = "Daylight Water";
		Trigger ("Water", at, Vector3.one, typeof (WaterCollision)).transform.parent = water.transform;
		return water;
	}

	/// <summary>A wooden door turned yaw degrees: the action button swings it open and shut, the take button picks it
	/// up.</summary>
	public static GameObject DoorObject (Vector3 at, float yaw) {
		GameObject door = Thing ("Door_1", at, typeof (BoxCollider), typeof (InworldItem), typeof (Door_Open), typeof (Door));
		door.GetComponent<InworldItem> ().ItemName = "Wooden door";
		door.transform.eulerAngles = new Vector3 (0, yaw, 0);
		return door;
	}

	/// <summary>A crate filled with random loot the first time it is opened; the action button opens its
	/// inventory.</summary>
	public static GameObject CrateObject (Vector3 at) {
		GameObject crate = Thing ("Crate_1", at, typeof (BoxCollider), typeof (InworldItem), typeof (PhotonView), typeof (Item_Crate));
		crate.GetComponent<InworldItem> ().ItemName = "Crate";
		crate.GetComponent<InworldItem> ().DoesPopulateRandomLoot = true;
		return crate;
	}

	/// <summary>A fire: the action button cooks the held raw food, and the flames in its middle set a body walking into
	/// them on fire.</summary>
	public static GameObject FireObject (Vector3 at) {
		GameObject fire = Thing ("Fire_1", at, typeof (BoxCollider), typeof (InworldItem), typeof (Fire_Cook));
		fire.GetComponent<InworldItem> ().ItemName = "Firepit";
		Trigger ("Flames", at, new Vector3 (0.5f, 1, 0.5f), typeof (FireCollision)).transform.parent = fire.transform;
		return fire;
	}

	/// <summary>A forge: the action button smelts the held ore and then takes the ingot.</summary>
	public static GameObject ForgeObject (Vector3 at) {
		GameObject forge = Thing ("Forge_1", at, typeof (BoxCollider), typeof (InworldItem), typeof (Forge_Smelt));
		forge.GetComponent<InworldItem> ().ItemName = "Forge";
		return forge;
	}

	/// <summary>An anvil: the action button, with a hammer held, opens the smithing window.</summary>
	public static GameObject AnvilObject (Vector3 at) {
		GameObject anvil = Thing ("Anvil_1", at, typeof (BoxCollider), typeof (InworldItem), typeof (Anvil_Smith));
		anvil.GetComponent<InworldItem> ().ItemName = "Anvil";
		return anvil;
	}

	/// <summary>A mob (tag enemy) with its animations and health: a melee hit shows its health bar, a timid one
	/// (not aggressive) runs off, and dead it is looted for two raw bear meat.</summary>
	public static GameObject MobObject (string name, Vector3 at, int health, bool aggressive) {
		GameObject mob = Thing (name, at, typeof (CharacterController), typeof (Animation), typeof (MobAnimator), typeof (MobRoam), typeof (MobAttack), typeof (MobController), typeof (MobBrain), typeof (MobHealth), typeof (MobLoot), typeof (InworldItem));
		mob.tag = "enemy";
		MobAnimator anim = mob.GetComponent<MobAnimator> ();
		anim.IdleAnimations = new[] { "idle" }; anim.WalkingAnimation = "walk"; anim.RunningAnimation = "run"; anim.DeathAnimation = "die"; anim.AttackingAnimations = new[] { "bite" };
		mob.GetComponent<MobBrain> ().isAggressive = aggressive;
		mob.GetComponent<MobHealth> ().mobHealth = health;
		mob.GetComponent<MobLoot> ().ItemsAndAmounts = new List<string> { "Raw bear meat;2;ANY" };
		mob.GetComponent<InworldItem> ().ItemName = name;
		return mob;
	}

	/// <summary>An animal as its prefab holds it: a short body, its animations, a switched-off agent and loot
	/// ("name;amount;tool" each), and a view trigger 10 m round on the Ignore Raycast layer. It leaves spawnerPrefab
	/// where it dies.</summary>
	public static GameObject AnimalObject (string name, AnimalBrain.ChaseFleeTypes agro, Vector3 at, GameObject spawnerPrefab, params string[] loot) {
		GameObject animal = Thing (name, at, typeof (CharacterController), typeof (Animation), typeof (UnityEngine.AI.NavMeshAgent), typeof (InworldItem), typeof (AnimalLoot), typeof (AnimalBrain));
		animal.tag = "animal";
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
		GameObject view = Make ("View", animal.transform, typeof (SphereCollider), typeof (AnimalView));
		view.layer = 2;
		view.GetComponent<SphereCollider> ().isTrigger = true;
		view.GetComponent<SphereCollider> ().radius = 10f;
		return animal;
	}

	/// <summary>The feeler in front of an animal that turns it round, while it roams, at whatever it walks into. The
	/// animal's view is tagged animal as the feeler passes animals by, else the feeler would always be in it.</summary>
	public static GameObject AddAnimalFeeler (GameObject animal) {
		GameObject feeler = Make ("Feeler", animal.transform, typeof (BoxCollider), typeof (AnimalObstacle));
		feeler.GetComponent<BoxCollider> ().isTrigger = true;
		feeler.GetComponent<BoxCollider> ().size = new Vector3 (0.6f, 0.6f, 0.6f);
		feeler.transform.localPosition = new Vector3 (0, 0.4f, 1f);
		animal.transform.Find ("View").tag = "animal";
		return animal;
	}

	/// <summary>What a dead animal leaves to bring it back after delay seconds.</summary>
	public static GameObject AnimalSpawnerPrefab (float delay) {
		GameObject prefab = Make ("AnimalSpawner", null, typeof (AnimalSpawner));
		prefab.GetComponent<AnimalSpawner> ().RespawnDelay = delay;
		Host.RegisterPrefab ("Prefabs/Animals/AnimalSpawner", prefab);
		return prefab;
	}

	/// <summary>A low fence: an animal's feeler turns it round, but it hides nobody from its view.</summary>
	static GameObject Fence (string name, Vector3 at, Vector3 size) {
		GameObject fence = Thing (name, at, typeof (BoxCollider));
		fence.GetComponent<BoxCollider> ().size = size;
		fence.GetComponent<BoxCollider> ().center = new Vector3 (0, size.y / 2, 0);
		return fence;
	}

	/// <summary>The death floor, where a fall ends: a body walking onto it dies, keeping its inventory.</summary>
	public static GameObject DeathFloorObject (Vector3 at) {
		GameObject floor = Trigger ("DeathFloor", at, new Vector3 (4, 1, 4), typeof (DeathFloor));
		floor.GetComponent<DeathFloor> ().DontLoseInventory = true;
		return floor;
	}

	/// <summary>A way into the cave (toCave) or out of it: a body walking into it is taken to the place given, the camera
	/// turned by yaw degrees.</summary>
	public static GameObject CaveWayObject (string name, Vector3 at, Vector3 size, Vector3 to, float yaw, bool toCave, GameObject world, GameObject cave) {
		CaveTeleporter way = Trigger (name, at, size, typeof (CaveTeleporter)).GetComponent<CaveTeleporter> ();
		way.TeleportToLocation = to;
		way.YawDifference = yaw;
		way.TeleportingToCave = toCave;
		way.NormalFogColor = Color.gray;
		way.WorldParent = world;
		way.CaveParent = cave;
		way.transform.parent = (toCave ? world : cave).transform;
		return way.gameObject;
	}

	/// <summary>The cave with its radiation, shown instead of the world while the player is in it: the entrance (in the
	/// world) takes the player to inside, the exit (in the cave) back to back; and the light the camera carries in the
	/// cave. The scene's EffectsSoundManager changes the ambience sound. Returns the cave.</summary>
	public static GameObject CaveObjects (GameObject world, Vector3 entrance, Vector3 inside, Vector3 exit, Vector3 back) {
		GameObject cave = new GameObject ("CAVE");
		GameObject camLight = new GameObject ("CamLight");
		camLight.SetActive (false);
		CaveRadiation radiation = Make ("CAVE RADIATION", cave.transform, typeof (CaveRadiation)).GetComponent<CaveRadiation> ();
		radiation.CamLight = camLight;
		radiation.RadFogColor = Color.green;
		CaveWayObject ("CaveEntrance", entrance, new Vector3 (4, 2, 1), inside, 0f, true, world, cave);
		CaveWayObject ("CaveExit", exit, new Vector3 (4, 2, 1), back, 0f, false, world, cave);
		cave.SetActive (false);
		return cave;
	}
}
