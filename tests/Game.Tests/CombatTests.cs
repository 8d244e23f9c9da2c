/*
 * Exercises combat in the match scene: gun fire at remote avatars and mobs, scope attachment, mob
 * damage, death, looting, fleeing, falling and roaming, and the placing and damaging of building
 * pieces. Each test builds the scene through World, whose load callback fills the shared fields,
 * so those fields can only be used after World returns. Items reach the player through Give, are
 * held by clicking a hotbar cell, and are used by clicking the action button, whose name shows the
 * action it will perform. Network effects are checked through PhotonHost's recorded RPCs and
 * instantiations, and timing through Host.Wait and Host.Step advancing the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit creates a new instance for each test, so these fields never carry scene objects from one
/// test into the next.
/// </summary>
public class CombatTests : GameTest {

	/// <summary>
	/// All of these are null until the scene callback registered by World has run during
	/// Host.LoadScene.
	/// </summary>
	GameObject player, hit, manager, controllers;
	UnityEngine.UI.Text chat;

	/// <summary>The match scene (build index 3) without its world objects, loaded after the test has set up the room;
	/// extra adds to it.</summary>
	void World (Action extra = null) {
		// The delegate runs when "LOBBY" is loaded, not when it is registered. The extra action
		// runs last, so it can use the fields already set, and it runs inside the load, so
		// anything it builds exists before the first frame is stepped.
		Host.RegisterScene ("LOBBY", 3, delegate {
			GameScene scene = Scenes.Match ();
			manager = scene.Manager;
			controllers = scene.Controllers;
			chat = scene.ChatText.GetComponent<UnityEngine.UI.Text> ();
			player = scene.Player;
			hit = scene.Hit;
			if (extra != null) extra ();
		});
		Host.LoadScene ("LOBBY");
		// Three frames let the scene's components finish their start-up before the test clicks or
		// asserts anything.
		Host.Step (3);
	}

	/// <summary>
	/// Hotbar cells are found by object name, so Cell (0) is the first hotbar slot.
	/// </summary>
	static GameObject Cell (int i) { return GameObject.Find ("ConstantCell " + i); }
	/// <summary>
	/// The action button's full name carries the current action, for example ActionButtonImage_Use
	/// or ActionButtonImage_Interact, which is why tests assert on ActionButton ().name.
	/// </summary>
	static GameObject ActionButton () { return GameObject.FindObjectsOfType<ControlPanelActionButton> ().First (b => b.name.StartsWith ("ActionButtonImage")).gameObject; }
	static List<Inventory_Item> Inventory () { return InventoryItemFunctions.GetInventoryItems (0); }
	/// <summary>
	/// Sums ItemAmount over every slot holding that name, so a split stack counts as one total. The
	/// result is 0 when no slot matches.
	/// </summary>
	static int Count (string itemName) { return Inventory ().Where (i => i.ItemName == itemName).Sum (i => (int)i.ItemAmount); }

	/// <summary>
	/// The amount is written onto the item before it is added, so the inventory receives the stack
	/// size already set. A call without an amount gives one item.
	/// </summary>
	static void Give (Inventory_Item item, int amount = 1) {
		item.ItemAmount = amount;
		InventoryItemFunctions.AddItemToInventory (item);
	}

	// ---- C1 guns ----

	[Fact]
	public void AHeldPistolShootsAnotherPlayerReloadsAndAims () {
		// The room is joined before World, so the match scene starts with the network already in a
		// room.
		JoinRoom ();
		PhotonPlayer bob = Remote ("Bob");
		World ();
		// At x 0.65 and z 10 the avatar stands in the pistol's line of fire and is struck in the
		// body. The headshot test moves it nearer, to z 4.
		GameObject other = Scenes.RemoteAvatar (bob, new Vector3 (0.65f, 0, 10));
		Give (new Inventory_Pistol ());
		Give (new Inventory_Ammo (), 30);
		Click (Cell (0));
		Assert.Equal ("ActionButtonImage_Use", ActionButton ().name);
		Assert.True (player.transform.Find ("WeaponHolder/Pistol").gameObject.activeSelf);
		// The ammo text reads clip / carried: a fresh pistol shows 7 in the clip and the 30 rounds
		// given as carried.
		Assert.Equal ("7 / 30", GameObject.Find ("AmmoInfoText").GetComponent<GUIText> ().text);

		Click (ActionButton ());
		// One shot takes one round from the clip (7 to 6) and leaves the carried count alone.
		Assert.Equal ("6 / 30", GameObject.Find ("AmmoInfoText").GetComponent<GUIText> ().text);
		Assert.True (GameObject.Find ("MyFlash").GetComponent<ParticleSystem> ().isPlaying);
		// The hit goes out as RPC "a" to the avatar's owner only, on that avatar's view, carrying
		// damage 10. The same 10 is added to DamageDealt and brings the enemy health text from 100
		// to 90.
		PhotonHost.SentRpc shot = PhotonHost.SentRpcs.Single (r => r.Method == "a");
		Assert.Equal (bob, shot.To);
		Assert.Equal (other.GetComponent<PhotonView> (), shot.View);
		Assert.Equal (new object[] { 10 }, shot.Args);
		Assert.Equal (10, PhotonNetwork.player.CustomProperties ["DamageDealt"]);
		Assert.Equal ("90/100", GameObject.Find ("EnemyHealthText").GetComponent<GUIText> ().text);

		Host.Wait (2.2f); // the reload button takes one press per 2.2 s, counted from the start
		Click (GameObject.Find ("ReloadButtonImage"));
		// A reload tops the clip up to 7 from the carried rounds: 6 + 1 = 7 in the clip, 30 - 1 =
		// 29 carried.
		Assert.Equal ("7 / 29", GameObject.Find ("AmmoInfoText").GetComponent<GUIText> ().text);

		Camera cam = Camera.main;
		Click (GameObject.Find ("AimActionButtonImage"));
		// Aiming narrows the field of view from 60 to 50 and sets IsAimingWeapon. Pressing the
		// button a second time restores 60.
		Assert.Equal (50f, cam.fieldOfView);
		Assert.True (player.GetComponent<ThirdPersonUserControl> ().IsAimingWeapon);
		Host.Wait (0.6f);
		Click (GameObject.Find ("AimActionButtonImage"));
		Assert.Equal (60f, cam.fieldOfView);
	}

	[Fact]
	public void AKillingHeadshotDoublesTheDamageAndCountsTheKillOnceForBothPlayersAndTheRoom () {
		JoinRoom ();
		PhotonPlayer bob = Remote ("Bob");
		World ();
		GameObject other = Scenes.RemoteAvatar (bob, new Vector3 (0.65f, 0, 4)); // nearer: the aim, falling from the camera above, meets the head
		// With health 15, a headshot that doubles the shot's 10 damage to 20 is enough to kill.
		other.GetComponent<PlayerCombat> ().Health = 15;
		// The room starts with two players left: this one and the remote player.
		Assert.Equal (2, PhotonNetwork.room.CustomProperties ["PlayersLeftCount"]);
		Give (new Inventory_Pistol ());
		Click (Cell (0));
		Click (ActionButton ());

		Assert.Equal (new object[] { 20 }, PhotonHost.SentRpcs.Single (r => r.Method == "a" && r.To == bob).Args);
		Assert.Equal (20, PhotonNetwork.player.CustomProperties ["DamageDealt"]);
		Assert.Equal (1, PhotonNetwork.player.CustomProperties ["PlayerKills"]);
		Assert.Equal ("Me", bob.CustomProperties ["KilledBy"]);
		// The kill lowers PlayersLeftCount from 2 to 1. The victim's PositionKilled is 2, the
		// count before it fell, and KilledBy is this player's name.
		Assert.Equal (1, PhotonNetwork.room.CustomProperties ["PlayersLeftCount"]);
		Assert.Equal (2, bob.CustomProperties ["PositionKilled"]);
		Assert.Contains ("You killed Bob with a headshot!", chat.text);
		// The kill is announced twice: in the local chat, and as a ReceiveChatMessage RPC to the
		// others.
		Assert.Contains (PhotonHost.SentRpcs, r => r.Method == "ReceiveChatMessage" && (string)r.Args [0] == "Bob has been killed by Me with a headshot!");

		// Bob's game shows him dead at 0: another shot at him is no second kill.
		other.GetComponent<PlayerCombat> ().Health = 0;
		Host.Wait (1f);
		// The second shot still adds its 20 damage (20 to 40), but with the target already at 0
		// neither PlayerKills nor PlayersLeftCount changes.
		Click (ActionButton ());
		Assert.Equal (40, PhotonNetwork.player.CustomProperties ["DamageDealt"]);
		Assert.Equal (1, PhotonNetwork.player.CustomProperties ["PlayerKills"]);
		Assert.Equal (1, PhotonNetwork.room.CustomProperties ["PlayersLeftCount"]);
	}

	[Fact]
	public void APlayersAvatarIsSentAndArrivesUnderThePlayersNameAndIsClothedByIt () {
		JoinRoom ();
		PhotonPlayer bob = Remote ("Bob");
		// This player comes back into Bob's room as its third player.
		PhotonNetwork.LeaveRoom ();
		// Three frames are stepped after leaving and again after rejoining, so each room change
		// completes before the next call.
		Host.Step (3);
		PhotonNetwork.JoinRandomRoom (null, 0);
		Host.Step (3);
		World ();
		// The match start sent this player's avatar to Bob, named as the player object here; here it adds no player.
		PhotonView mine = Assert.Single (PhotonHost.SentInstantiations);
		// The avatar's instantiation data carries the local player object's name, Player3, which
		// receivers use to name the avatar.
		Assert.Equal (new object[] { "Player3" }, mine.instantiationData);
		// Both lookups return the same object, so the match created no second local player when it
		// sent the avatar.
		Assert.Same (player, GameObject.FindWithTag ("Player"));
		Assert.Same (player, GameObject.Find ("Player3"));

		// Bob's avatar arrives as his own game sends it, and his helmet, sent under his player object's name.
		GameObject other = Scenes.RemoteAvatar (bob, new Vector3 (0.65f, 0, 10));
		Assert.Equal ("Player2", other.name);
		// The clothing RPC is sent to this player itself and names the avatar Player2 as its
		// target. The 176 entry turns on that avatar's Helmet L1 object.
		GameObject.Find ("MULTIPLAYER").GetComponent<PhotonView> ().RPC ("SetPlayerClothingItems", PhotonNetwork.player, "Player2", "176;0;0;0;0;0");
		Assert.True (other.transform.Find ("PlayerVisuals/ClothingHolder/Helmet L1").gameObject.activeSelf);
	}

	[Fact]
	public void AnEmptyClipDoesNotFireAndReloadingTakesOnlyTheBulletsCarried () {
		World ();
		Give (new Inventory_Pistol ());
		Click (Cell (0));
		GUIText ammo = GameObject.Find ("AmmoInfoText").GetComponent<GUIText> ();
		// No ammo is given, so seven shots empty the clip and leave "0 / 0".
		for (int i = 0; i < 7; i++) Click (ActionButton ());
		Assert.Equal ("0 / 0", ammo.text);
		// An eighth press with an empty clip fires nothing, and the chat reports that there is
		// nothing to reload.
		Click (ActionButton ());
		Assert.Equal ("0 / 0", ammo.text);
		Assert.Contains ("You have no ammo to reload.", chat.text);

		// Every reload press is preceded by a 2.2 s wait, matching the reload rate noted in the
		// first test.
		Host.Wait (2.2f);
		Click (GameObject.Find ("ReloadButtonImage"));
		Assert.Equal ("0 / 0", ammo.text);
		Give (new Inventory_Ammo (), 3);
		Host.Wait (2.2f);
		Click (GameObject.Find ("ReloadButtonImage"));
		// A reload takes only what is carried: the clip has room for 7, but only 3 are carried, so
		// the clip gets 3 and the inventory is left with no Ammo.
		Assert.Equal ("3 / 0", ammo.text);
		Assert.Equal (0, Count ("Ammo"));
	}

	[Fact]
	public void APistolShotAtAMobHurtsIt () {
		World ();
		GameObject mob = null;
		// The mob is built through Host.Build at height 1, 10 ahead and in the pistol's line, with
		// 50 health and not aggressive. One 10-damage shot leaves 40.
		Host.Build (delegate { mob = Scenes.MobObject ("Bear", new Vector3 (0.65f, 1, 10), 50, false); });
		Give (new Inventory_Pistol ());
		Click (Cell (0));
		Click (ActionButton ());
		Assert.Equal (40, mob.GetComponent<MobHealth> ().mobHealth);
		Assert.Equal ("40/50", GameObject.Find ("EnemyHealthText").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void AHealIsSentToTheOtherPlayersAsTheShotWas () {
		JoinRoom ();
		PhotonPlayer bob = Remote ("Bob");
		World ();
		// The first recorded instantiation is this player's own avatar. Calling "a" on it with 30
		// damages this player from 100 to 70.
		PhotonView avatar = PhotonHost.SentInstantiations [0];
		avatar.RPC ("a", PhotonNetwork.player, 30);
		Give (new Inventory_Bandage ());
		Click (Cell (0));
		Click (ActionButton ());
		Host.Wait (4.5f);
		// After the bandage's 4.5 s the health is 80.
		Assert.Equal (80, player.GetComponent<PlayerCombat> ().Health);
		// The new health is sent as RPC "b" to the remote player on the same avatar view, just as
		// the shot was sent as "a".
		PhotonHost.SentRpc sent = PhotonHost.SentRpcs.Last (r => r.Method == "b" && r.To == bob);
		Assert.Same (avatar, sent.View);
		Assert.Equal (80, sent.Args [0]);
	}

	// ---- C2 scopes ----

	GameObject window;
	/// <summary>
	/// This relies on window having been set from MainMenuManager.WindowObject after the scopes
	/// window opened. Before that the field is null.
	/// </summary>
	GameObject ScopeButton (int i) { return window.transform.Find ("ScopeButton" + i).gameObject; }

	/// <summary>The match with a pistol held and the scopes given carried.</summary>
	void PistolWithScopes (params Inventory_Item[] scopes) {
		World ();
		Give (new Inventory_Pistol ());
		foreach (Inventory_Item scope in scopes) Give (scope);
		Click (Cell (0));
	}

	/// <summary>
	/// The gun's attached-scope state lives on the item that GunAmmoManager returns for the held
	/// hotbar item's name, not on the inventory slot.
	/// </summary>
	static Inventory_Item HeldGun () { return GameObject.Find ("_Controllers").GetComponent<GunAmmoManager> ().FindGun (InventoryItemFunctions.GetSelectedConstantInventoryItem ().ItemName); }

	[Fact]
	public void TheScopesWindowListsCarriedScopesAndMovesOneOntoTheGunAndBack () {
		PistolWithScopes (new Inventory_RedDotScope (), new Inventory_4xScope ());
		GUIText attachText = GameObject.Find ("AttachText").GetComponent<GUIText> ();
		Assert.Equal ("Attach", attachText.text);

		Click (GameObject.Find ("AttachScopeButton"));
		// Clicking sets WindowString right away. The window object only exists after one more
		// frame, hence the Step before window is read.
		Assert.Equal ("Scopes", manager.GetComponent<MainMenuManager> ().WindowString);
		Host.Step ();
		window = manager.GetComponent<MainMenuManager> ().WindowObject;
		// The buttons keep a fixed order: red dot 0, holographic 1, 4x 2. Each button is active
		// only while that scope is carried, so with no holographic scope, button 1 is hidden.
		Assert.True (ScopeButton (0).activeSelf);
		Assert.False (ScopeButton (1).activeSelf);
		Assert.True (ScopeButton (2).activeSelf);

		Click (ScopeButton (0));
		// Attaching moves the scope from the inventory onto the gun, hides its button, changes the
		// label to Detach and sets the scope icon.
		Assert.Equal ("Red dot scope", HeldGun ().CurrentScopeAttached);
		Assert.Equal (0, Count ("Red dot scope"));
		Assert.False (ScopeButton (0).activeSelf);
		Assert.Equal ("Detach", attachText.text);
		Assert.Equal ("redDotSight", GameObject.Find ("ScopeIcon").GetComponent<GUITexture> ().texture.name);

		Click (GameObject.Find ("Button_Config_Window"));
		Assert.Equal ("", manager.GetComponent<MainMenuManager> ().WindowString);
		// With the window closed, the same attach button now detaches: the scope goes back into
		// the inventory and the label returns to Attach.
		Click (GameObject.Find ("AttachScopeButton"));
		Assert.Equal ("", HeldGun ().CurrentScopeAttached);
		Assert.Equal (1, Count ("Red dot scope"));
		Assert.Equal ("Attach", attachText.text);
	}

	[Fact]
	public void AScopeTheGunCannotTakeIsRefusedAnotherSwapsPlacesAndAimingLooksThroughIt () {
		PistolWithScopes (new Inventory_RedDotScope (), new Inventory_HolographicScope (), new Inventory_4xScope ());
		Click (GameObject.Find ("AttachScopeButton"));
		Host.Step ();
		window = manager.GetComponent<MainMenuManager> ().WindowObject;

		// The pistol refuses the 4x scope, which stays in the inventory.
		Click (ScopeButton (2));
		Assert.Equal ("", HeldGun ().CurrentScopeAttached);
		Assert.Equal (1, Count ("4x scope"));

		Click (ScopeButton (0));
		// Picking the holographic scope while the red dot is attached swaps them. The red dot
		// lands in index 2, the slot the holographic scope left.
		Click (ScopeButton (1));
		Assert.Equal ("Holographic scope", HeldGun ().CurrentScopeAttached);
		Assert.Equal ("Red dot scope", Inventory () [2].ItemName);
		Assert.Equal (0, Count ("Holographic scope"));
		Assert.True (ScopeButton (0).activeSelf);
		Assert.False (ScopeButton (1).activeSelf);

		Click (GameObject.Find ("Button_Config_Window"));
		WeaponController wc = controllers.GetComponent<WeaponController> ();
		Click (GameObject.Find ("AimActionButtonImage"));
		// Aiming through the holographic scope zooms to 30, shows only that scope's overlay, and
		// hides both the crosshair and the player's own visuals. Un-aiming restores all of them.
		Assert.Equal (30f, Camera.main.fieldOfView);
		Assert.True (wc.HolographScope.activeSelf);
		Assert.False (wc.RedDotScope.activeSelf);
		Assert.False (wc.crosshairObject.activeSelf);
		Assert.False (player.transform.Find ("PlayerVisuals").gameObject.activeSelf);
		Host.Wait (0.6f);
		Click (GameObject.Find ("AimActionButtonImage"));
		Assert.Equal (60f, Camera.main.fieldOfView);
		Assert.False (wc.HolographScope.activeSelf);
		Assert.True (player.transform.Find ("PlayerVisuals").gameObject.activeSelf);
		Assert.True (wc.crosshairObject.activeSelf);
	}

	[Fact]
	public void SwappingForOneOfSeveralScopesInACellKeepsTheOthers () {
		PistolWithScopes (new Inventory_RedDotScope ());
		// The two holographic scopes form a single stack of 2.
		Give (new Inventory_HolographicScope (), 2);
		Click (GameObject.Find ("AttachScopeButton"));
		Host.Step ();
		window = manager.GetComponent<MainMenuManager> ().WindowObject;
		Click (ScopeButton (0));
		Click (ScopeButton (1));
		Assert.Equal ("Holographic scope", HeldGun ().CurrentScopeAttached);
		// The swap takes one scope from the stack and leaves the other, while the red dot returns
		// to the inventory.
		Assert.Equal (1, Count ("Holographic scope"));
		Assert.Equal (1, Count ("Red dot scope"));
	}

	// ---- C3 mobs ----

	/// <summary>The match with a mob in front of the player, who holds a club.</summary>
	GameObject ClubAtMob (string name, int health, bool aggressive) {
		World ();
		GameObject mob = null;
		Host.Build (delegate { mob = Scenes.MobObject (name, new Vector3 (0, 0, 1.2f), health, aggressive); });
		Give (new Inventory_Club ());
		Click (Cell (0));
		Host.Step (2);
		return mob;
	}

	[Fact]
	public void AMobHitWithAClubShowsItsHealthDiesAndIsLooted () {
		GameObject mob = ClubAtMob ("Bear", 50, true);
		// The action button reads Use because the hit collider is touching the mob.
		Assert.Equal (mob, hit.GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		Assert.Equal ("ActionButtonImage_Use", ActionButton ().name);

		Click (ActionButton ());
		// Each club blow lands about a second after the press and deals 25: 50 to 25 here, 25 to 0
		// on the next.
		Host.Wait (1f);
		Assert.Equal (25, mob.GetComponent<MobHealth> ().mobHealth);
		Assert.Equal ("25/50", GameObject.Find ("EnemyHealthText").GetComponent<GUIText> ().text);
		// The enemy stat UI sits at (0.5, 0.85, 0), shown while a mob is being hit.
		Assert.Equal (new Vector3 (0.5f, 0.85f, 0), GameObject.Find ("EnemyStatUI").transform.position);
		Assert.False (mob.GetComponent<MobBrain> ().IsDead);

		Click (ActionButton ());
		Host.Wait (1f);
		Assert.True (mob.GetComponent<MobBrain> ().IsDead);
		Assert.Equal ("die", mob.GetComponent<Animation> ().playing);
		Assert.Equal ("0/50", GameObject.Find ("EnemyHealthText").GetComponent<GUIText> ().text);
		// Once the mob is dead, the button changes to Interact, and interacting loots it.
		Assert.Equal ("ActionButtonImage_Interact", ActionButton ().name);

		Host.Wait (1f);
		Click (ActionButton ());
		Assert.Equal (2, Count ("Raw bear meat"));
		Assert.Contains ("You got 2", chat.text);
		// A looted body gives two raw bear meat and is retagged InactiveResource.
		Assert.Equal ("InactiveResource", mob.tag);

		// Stepping in 0.5 s increments for 61 s removes the body; Unity's == null is true for a
		// destroyed object.
		Host.Wait (61f, 0.5f);
		Assert.True (mob == null);
	}

	[Fact]
	public void ATimidMobRunsFromAHitButNotFromItsDeathBlow () {
		GameObject deer = ClubAtMob ("Deer", 40, false);
		Click (ActionButton ());
		Host.Wait (1f);
		// The deer is not aggressive. One 25 blow takes it from 40 to 15, and it flees at a run.
		Assert.Equal (15, deer.GetComponent<MobHealth> ().mobHealth);
		Assert.True (deer.GetComponent<MobRoam> ().isFleeing);
		Assert.Equal ("run", deer.GetComponent<Animation> ().playing);
		Host.Wait (1f);
		// Within a second it is beyond z 5, so the hit collider no longer touches it. After 15 s
		// it stops fleeing and goes back to idle.
		Assert.True (deer.transform.position.z > 5f, "z " + deer.transform.position.z);
		Assert.Null (hit.GetComponent<PlayerHitColliderInteractionController> ().currentCollidingObject);
		Host.Wait (15f, 0.25f);
		Assert.False (deer.GetComponent<MobRoam> ().isFleeing);
		Assert.Equal ("idle", deer.GetComponent<Animation> ().playing);

		GameObject rabbit = null;
		Host.Build (delegate { rabbit = Scenes.MobObject ("Rabbit", new Vector3 (0, 0, 1.2f), 20, false); });
		Host.Step (2);
		Click (ActionButton ());
		Host.Wait (1f);
		// The rabbit's 20 health does not survive one 25 blow. A killed mob does not flee: two
		// seconds later it is still at z 1.2 and playing die.
		Assert.True (rabbit.GetComponent<MobBrain> ().IsDead);
		Host.Wait (2f);
		Assert.Equal (1.2f, rabbit.transform.position.z, 2);
		Assert.Equal ("die", rabbit.GetComponent<Animation> ().playing);
	}

	[Fact]
	public void AMobFallingMoreThanSevenMetresIsHurtByTheFall () {
		World (delegate { Scenes.GroundObject (); });
		GameObject mob = null;
		// On the Ignore Raycast layer its look down passes its own body, as the engine's does from inside it.
		Host.Build (delegate { mob = Scenes.MobObject ("Bear", new Vector3 (20, 12, 20), 50, false); mob.layer = 2; });
		Host.Wait (2f);
		// Dropped from a height of 12 onto the ground, the bear comes to rest at y 0 and loses 3
		// per metre fallen: 50 - 36 = 14.
		Assert.Equal (0f, mob.transform.position.y);
		Assert.Equal (50 - 12 * 3, mob.GetComponent<MobHealth> ().mobHealth);
	}

	[Fact]
	public void ARoamingMobWalksAndTurnsBackWithinItsDistance () {
		World ();
		GameObject wolf = null;
		Host.Build (delegate {
			wolf = Scenes.MobObject ("Wolf", new Vector3 (20, 0, 20), 50, true);
			MobBrain brain = wolf.GetComponent<MobBrain> ();
			// A 100 percent roam chance makes it set off at once. RoamDistance 4 bounds how far it
			// wanders from where it started.
			brain.DoesRoam = true; brain.RoamDistance = 4f; brain.PercentChanceRoam = 100f;
		});
		Host.Step ();
		Assert.Equal ("walk", wolf.GetComponent<Animation> ().playing);
		float farthest = 0f;
		// Sixty steps of 0.1 s record the greatest horizontal distance from the start. It must
		// pass 3 but stay under 6: the wolf walks out to its range and turns back.
		for (int i = 0; i < 60; i++) {
			Host.Step (1, 0.1f);
			farthest = Mathf.Max (farthest, Vector3.Distance (new Vector3 (20, 0, 20), new Vector3 (wolf.transform.position.x, 0, wolf.transform.position.z)));
		}
		Assert.True (farthest > 3f, "farthest " + farthest);
		Assert.True (farthest < 6f, "farthest " + farthest);
	}

	// ---- C4 build ----

	[Fact]
	public void AFoundationChosenOnTheHotbarIsPreviewedPlacedAndThenDamaged () {
		// The foundation prefabs are registered before the scene loads, so they can be loaded from
		// Resources when the foundation is chosen.
		Scenes.FoundationPrefabs ();
		World (delegate { Scenes.GroundObject (); });
		Give (new Inventory_WoodenFoundation (), 2);
		Give (new Inventory_StoneHatchet ());
		// look down at the ground before choosing
		Host.SetAxis ("Mouse Y", -1f);
		Host.Step (4);
		Host.SetAxis ("Mouse Y", 0f);
		Click (Cell (0));
		GameObject preview = WeaponController.instance.CurrentDeployingObject;
		Assert.NotNull (preview);
		Assert.Equal ("Deployable_Wooden foundation(Clone)", preview.name);
		// A placeable spot is shown by a green preview.
		Assert.Equal (Color.green, preview.GetComponent<Renderer> ().material.color);
		Vector3 at = preview.transform.position;

		Click (ActionButton ());
		GameObject placed = GameObject.FindObjectsOfType<BuildingDamageObject> ().Single ().gameObject;
		Assert.StartsWith ("Wooden foundation_", placed.name);
		// Placing puts the building piece exactly where the preview stood and takes one
		// foundation. With one still carried, a new deploying object replaces the destroyed
		// preview.
		Assert.Equal (at, placed.transform.position);
		Assert.Equal (1, Count ("Wooden foundation"));
		Assert.NotNull (WeaponController.instance.CurrentDeployingObject);
		Assert.True (preview == null);

		Click (Cell (1));
		// Choosing the hatchet ends deploying. The player then walks forward for 1.5 s to bring
		// the foundation within reach.
		Assert.Null (WeaponController.instance.CurrentDeployingObject);
		Host.SetAxis ("Vertical", 1f);
		Host.Wait (1.5f);
		Host.SetAxis ("Vertical", 0f);
		Click (ActionButton ());
		Host.Wait (1.1f);
		// One hatchet blow costs 25 of the foundation's 300 health, reported in chat.
		Assert.Equal (275, placed.GetComponent<BuildingDamageObject> ().Health);
		Assert.Contains ("Building health: 275/300", chat.text);
	}

	[Fact]
	public void AnObjectPreviewOverOtherObjectsTurnsRedAndIsNotPlacedUntilClearOfAll () {
		// A chest preview prefab is built by hand: a 1 m mesh bound, a trigger collider so
		// overlaps are detected, and a deploy distance of 3. The preview therefore appears 3
		// ahead, at (0, 0.5, 3).
		GameObject preview = new GameObject ("Deployable_Wooden chest");
		preview.AddComponent<MeshFilter> ().mesh.bounds = new Bounds (Vector3.zero, new Vector3 (1, 1, 1));
		preview.AddComponent<MeshRenderer> ();
		preview.AddComponent<BoxCollider> ().isTrigger = true;
		DeployableObject_Object obj = preview.AddComponent<DeployableObject_Object> ();
		obj.DistanceFromPlayer = 3f; obj.TopBoundMultiplier = 1f;
		preview.AddComponent<DeployableObjectController> ();
		Host.RegisterPrefab ("Prefabs/Deployables/Deployable_Wooden chest", preview);
		Host.RegisterPrefab ("Prefabs/Deployed/Wooden chest", new GameObject ("Deployed_Wooden chest"));
		GameObject rock = null, stump = null;
		World (delegate {
			Scenes.GroundObject ();
			rock = Make ("Boulder", typeof (BoxCollider));
			rock.transform.position = new Vector3 (10, 0, 3);
			stump = Make ("Stump", typeof (BoxCollider));
			stump.transform.position = new Vector3 (-10, 0, 3);
		});
		Give (new Inventory_WoodenChest ());
		Click (Cell (0));
		GameObject shown = WeaponController.instance.CurrentDeployingObject;
		Assert.Equal (new Vector3 (0, 0.5f, 3), shown.transform.position);
		Assert.Equal (Color.green, shown.GetComponent<Renderer> ().material.color);
		rock.transform.position = new Vector3 (0, 0, 3);
		stump.transform.position = new Vector3 (0.5f, 0, 3);
		Host.Step (2);
		// Moving the boulder and the stump into the preview turns it red after two frames.
		Assert.Equal (Color.red, shown.GetComponent<Renderer> ().material.color);

		Click (ActionButton ());
		// Placing over an obstacle is refused: the chest stays carried, and no networked Wooden
		// chest_ object appears.
		Assert.Contains ("You cannot place this here.", chat.text);
		Assert.Equal (1, Count ("Wooden chest"));
		Assert.DoesNotContain (GameObject.FindObjectsOfType<PhotonView> (), v => v.name.StartsWith ("Wooden chest_"));

		rock.transform.position = new Vector3 (10, 0, 3);
		Host.Wait (1f);
		// Clearing the boulder alone is not enough; the stump still overlaps, so the preview stays
		// red until both are gone.
		Assert.Equal (Color.red, shown.GetComponent<Renderer> ().material.color);
		stump.transform.position = new Vector3 (-10, 0, 3);
		Host.Wait (1f);
		Assert.Equal (Color.green, shown.GetComponent<Renderer> ().material.color);
		Click (ActionButton ());
		GameObject chest = GameObject.FindObjectsOfType<PhotonView> ().Single (v => v.name.StartsWith ("Wooden chest_")).gameObject;
		Assert.Equal (new Vector3 (0, 0.5f, 3), chest.transform.position);
		Assert.Equal (0, Count ("Wooden chest"));
		// The placed chest appears where the preview was, and the preview is destroyed.
		Assert.True (shown == null);
	}

	[Fact]
	public void ABrokenBuildingPieceIsRemovedForEveryPlayer () {
		JoinRoom ();
		PhotonPlayer bob = Remote ("Bob");
		Scenes.FoundationPrefabs ();
		GameObject prefab = Resources.Load<GameObject> ("Prefabs/Deployed/Wooden foundation");
		World ();
		GameObject placed = null;
		// The piece is given a fixed name so the RemoveWorldObject RPC can be matched by its
		// argument.
		Host.Build (delegate { placed = (GameObject)UnityEngine.Object.Instantiate (prefab, new Vector3 (0.65f, 1, 3), Quaternion.identity); placed.name = "Wooden foundation_48213377"; });
		placed.GetComponent<BuildingDamageObject> ().Health = 25;
		Give (new Inventory_StoneHatchet ());
		Click (Cell (0));
		Click (ActionButton ());
		// Health 25 and the hatchet's 25 damage break it in one blow. It is destroyed here and its
		// removal is sent, by name, to the remote player.
		Host.Wait (1.1f);
		Assert.True (placed == null);
		Assert.Contains (PhotonHost.SentRpcs, r => r.Method == "RemoveWorldObject" && r.To == bob && (string)r.Args [0] == "Wooden foundation_48213377");
	}
}
