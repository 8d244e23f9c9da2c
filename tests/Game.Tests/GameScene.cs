using UnityEngine;

/// <summary>The objects of the shared game scene that a test class goes on to fill in or keep.</summary>
public class GameScene {
	public GameObject Memory, Multiplayer, Manager, EnemyUi, ChatText, ChatPanel, ScopeSelected, ConsumeUi, Controllers;
	public GameObject Player, PlayerVisuals, WeaponHolder, Hit;
}

/// <summary>
/// Tests played in the game scene (build index 3). Each test class builds that scene from the part every game scene
/// holds alike, SharedScene then AddPlayer, and adds its own HUD pieces, prefabs and objects around them.
/// </summary>
public abstract class GameSceneTest : GameTest {

	/// <summary>
	/// What every game scene holds but the player: memory, network, the menu manager with the HUD objects it hides
	/// and shows, the game controller, the top bar, the enemy bar, the chat, the main camera, the scope and consume
	/// displays, and the weapon controller with its crosshair. Call it inside the scene's build.
	/// </summary>
	protected static GameScene SharedScene () {
		GameScene s = new GameScene ();
		s.Memory = Make ("MEMORY", typeof (MultiplayerMemory));
		s.Multiplayer = Make ("MULTIPLAYER", typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking));
		s.Multiplayer.GetComponent<PhotonView> ().viewID = 1;
		s.Manager = Make ("_Manager", typeof (MainMenuManager));
		MainMenuManager m = s.Manager.GetComponent<MainMenuManager> ();
		m.AndroidController = new GameObject ("AndroidController"); m.PcController = new GameObject ("PcController");
		m.MinimapObject = new GameObject ("MinimapHud"); m.coordsObject = new GameObject ("Coords"); m.chatObject = new GameObject ("ChatHud");
		m.playerLeftText = new GameObject ("PlayersLeft"); m.timeLeftText = new GameObject ("TimeLeft");
		Make ("GameController", typeof (GameController));
		Make ("TopBarPanel", typeof (TopPanelEffect));
		s.EnemyUi = Make ("EnemyStatUI", typeof (EnemyStatBar), typeof (TopPanelEnemyEffect));
		s.ChatText = Make ("ChatText", typeof (UnityEngine.UI.Text));
		s.ChatPanel = Make ("ChatPanel", typeof (ChatPanelPrefab));
		Make ("Main Camera", typeof (Camera), typeof (OrbitCamera)).tag = "MainCamera";
		s.ScopeSelected = Make ("ScopeSelected", typeof (ScopeDisplayController));
		s.ScopeSelected.GetComponent<ScopeDisplayController> ().ScopeDetailsHolder = new GameObject ("ScopeDetails");
		s.ConsumeUi = Make ("ConsumeUI", typeof (ConsumeUI));
		s.ConsumeUi.GetComponent<ConsumeUI> ().ConsumeHolder = new GameObject ("ConsumeHolder");
		s.Controllers = Make ("_Controllers", typeof (GunAmmoManager), typeof (WeaponController));
		s.Controllers.GetComponent<WeaponController> ().crosshairObject = new GameObject ("Crosshair");
		AvatarPrefab ();
		return s;
	}

	/// <summary>
	/// The prefab "PlayerAvatar" that GameNetworking instantiates for the local player on the other machines, registered
	/// as the host registers it: tag OtherPlayer, its PhotonView, PlayerCombat and 1.5 m body collider, the head collider
	/// (tag PlayerHead) above it, and the clothing holder (PlayerVisuals/ClothingHolder) with a helmet and hair.
	/// </summary>
	public static void AvatarPrefab () {
		GameObject avatar = Make ("PlayerAvatar", typeof (PhotonView), typeof (BoxCollider), typeof (PlayerCombat));
		avatar.tag = "OtherPlayer";
		avatar.GetComponent<BoxCollider> ().center = new Vector3 (0, 0.75f, 0);
		avatar.GetComponent<BoxCollider> ().size = new Vector3 (1, 1.5f, 1);
		GameObject head = Make ("Head", typeof (BoxCollider));
		head.tag = "PlayerHead";
		head.GetComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);
		head.transform.parent = avatar.transform;
		head.transform.localPosition = new Vector3 (0, 1.75f, 0);
		GameObject visuals = new GameObject ("PlayerVisuals");
		visuals.transform.parent = avatar.transform;
		ClothesHolderHandler clothes = Make ("ClothingHolder", typeof (ClothesHolderHandler)).GetComponent<ClothesHolderHandler> ();
		clothes.transform.parent = visuals.transform;
		clothes.clothingObjectArray = new[] { new GameObject ("Helmet L1") };
		clothes.clothingObjectArray [0].transform.parent = clothes.transform;
		clothes.clothingObjectArray [0].SetActive (false);
		clothes.hairGameObject = new GameObject ("Hair");
		clothes.hairGameObject.transform.parent = clothes.transform;
		Host.RegisterPrefab ("PlayerAvatar", avatar);
	}

	/// <summary>A remote player's avatar arriving as that player's own GameNetworking sends it, its player object there
	/// named "Player_" and the nickname.</summary>
	public static GameObject RemoteAvatar (PhotonPlayer remote, Vector3 position) {
		return PhotonHost.Instantiate (remote, "PlayerAvatar", position, Quaternion.identity, new object[] { "Player_" + remote.NickName });
	}

	/// <summary>
	/// The player (tag Player) with its visuals, the hand holding the models named and the trigger in front of it.
	/// Objects update in the order they were made, and WorldTests' jump button only lifts the player when the player
	/// comes after the on-screen buttons, so each test class adds the player where its scene has it.
	/// </summary>
	protected static void AddPlayer (GameScene s, params string[] handModels) {
		s.Player = Make ("Player1", typeof (CharacterController), typeof (Animator), typeof (ThirdPersonCharacter), typeof (ThirdPersonUserControl), typeof (PlayerDeath), typeof (PlayerCombat), typeof (PlayerFire));
		s.Player.tag = "Player";
		s.PlayerVisuals = new GameObject ("PlayerVisuals");
		s.PlayerVisuals.transform.parent = s.Player.transform;
		s.WeaponHolder = Make ("WeaponHolder", typeof (WeaponHolder));
		s.WeaponHolder.transform.parent = s.Player.transform;
		foreach (string model in handModels) new GameObject (model).transform.parent = s.WeaponHolder.transform;
		s.Hit = Make ("PlayerHitCollider", typeof (BoxCollider), typeof (PlayerHitColliderInteractionController));
		s.Hit.GetComponent<BoxCollider> ().isTrigger = true;
		s.Hit.transform.parent = s.Player.transform;
		s.Hit.transform.localPosition = new Vector3 (0, 0, 1);
	}

	/// <summary>
	/// The hotbar: eight cells along the bottom of the screen with their images, texts and health bars, the border
	/// round the selected cell and the large view of it. Pressable cells are GUITexture buttons that choose the held
	/// item; otherwise the cells only mark where they are and a test picks one in code.
	/// </summary>
	protected static void Hotbar (bool pressableCells) {
		ConstantInventoryPrefab bar = Make ("ConstantInventory", typeof (ConstantInventoryPrefab)).GetComponent<ConstantInventoryPrefab> ();
		bar.SelectedItemBorder = new GameObject ("SelectedItemBorder");
		bar.MainSelectedItem = new GameObject ("MainSelectedItem");
		bar.MainItemHealthBar = HealthBar ("MainItemHealthBar");
		bar.itemHealthBars = new GameObject [8];
		for (int i = 0; i < 8; i++) {
			if (pressableCells) Button ("ConstantCell " + i, 0.1f + i * 0.05f, 0.05f, typeof (InventoryCellEffect)).tag = "ConstantInventoryItem";
			else new GameObject ("ConstantCell " + i);
			Make ("ConstantCellImage" + i, typeof (GUITexture));
			Text ("ConstantCellText" + i);
			bar.itemHealthBars [i] = HealthBar ("CellHealth" + i);
		}
		Make ("MainSelectedItemImage", typeof (GUITexture));
		Text ("MainSelectedItemNameText");
	}

	/// <summary>A health bar: an object holding the CellHealthBar that is scaled to the item's health.</summary>
	protected static GameObject HealthBar (string name) {
		GameObject bar = new GameObject (name);
		new GameObject ("CellHealthBar").transform.parent = bar.transform;
		return bar;
	}
}
