using System.Linq;
using UnityEngine;
using Xunit;

public class GameClassesTests : GameTest {

	static GameObject Multiplayer () {
		GameObject mp = Make ("MULTIPLAYER", typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking));
		mp.GetComponent<PhotonView> ().viewID = 1;
		return mp;
	}

	[Fact]
	public void ATitleLabelIsTranslatedAfterTheLanguageChanges () {
		GUIText start = null;
		GameObject flag = null;
		Host.Build (delegate {
			Make ("_Manager", typeof (MainMenuManager));
			start = Text ("StartText");
			start.text = "Start Game";
			flag = Make ("MainLanguageFlag", typeof (GUITexture), typeof (LanguageSelector));
		});
		Host.Step ();
		PlayerPrefs.SetString ("CurrentLanguage", "Spanish");
		Languages.instance.UpdateLanguage ();
		flag.GetComponent<LanguageSelector> ().RefreshLanguages ();
		Assert.Equal ("Empezar", start.text);
		Assert.Equal ("no such text", Languages.instance.Translate ("no such text"));
		PlayerPrefs.SetString ("CurrentLanguage", "English");
		Languages.instance.UpdateLanguage ();
		flag.GetComponent<LanguageSelector> ().RefreshLanguages ();
		Assert.Equal ("Start Game", start.text);
	}

	[Fact]
	public void AStatusBarWarningIsShownThenGone () {
		GameObject prefab = Make ("StatusBarText", typeof (GUITexture), typeof (StatusBarTextPrefab));
		Make ("StatusText", typeof (GUIText)).transform.SetParent (prefab.transform);
		Host.RegisterPrefab ("Prefabs/UI/StatusBarText", prefab);
		UIFunctions.DoStatusBarWarning ("Not enough coins for this item.");
		Host.Step ();
		GUIText shown = Object.FindObjectsOfType<GUIText> ().Single ();
		Assert.Equal ("Not enough coins for this item.", shown.text);
		Host.Wait (3f);
		Assert.True (shown);
		Host.Wait (3f);
		Assert.False (shown);
	}

	[Fact]
	public void AChatLineFromGameNetworkingReachesTheChatPanelThroughRpcHandler () {
		UnityEngine.UI.Text chat = null;
		GameObject mp = null;
		Host.Build (delegate {
			mp = Multiplayer ();
			chat = Make ("ChatText", typeof (UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text> ();
			Make ("ChatPanel", typeof (ChatPanelPrefab));
		});
		PhotonNetwork.ConnectUsingSettings ("1");
		Host.Step (3);
		PhotonNetwork.CreateRoom ("room");
		Host.Step (3);
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		mp.GetComponent<GameNetworking> ().AddChatMessageToAllPlayers ("Ann: 10,20: hello");
		Assert.Equal ("Ann: 10,20: hello", PhotonHost.SentRpcs.Single (r => r.To == bob && r.Method == "ReceiveChatMessage").Args [0]);
		// Bob's client sends his line the same way; it reaches this client's chat panel.
		mp.GetComponent<PhotonView> ().RPC ("ReceiveChatMessage", PhotonNetwork.player, "Bob: 5,5: hi");
		Assert.Contains ("Bob: 5,5: hi", chat.text);
	}

	[Fact]
	public void AnItemIsAddedToTheInventoryAndStacks () {
		Host.Build (delegate { Make ("MEMORY", typeof (MultiplayerMemory)); });
		Host.Step ();
		Assert.Equal (16, InventoryItemFunctions.GetInventoryItems ().Count);
		Inventory_Item stone = new Inventory_Stone ();
		stone.ItemAmount = 3;
		InventoryItemFunctions.AddItemToInventory (stone, false);
		Inventory_Item more = new Inventory_Stone ();
		more.ItemAmount = 2;
		InventoryItemFunctions.AddItemToInventory (more, false);
		var items = InventoryItemFunctions.GetInventoryItems ();
		Assert.Equal ("Stone", items [0].ItemName);
		Assert.Equal (5, (int)items [0].ItemAmount);
		Assert.Equal (Inventory_Item.InventoryItemType.None, items [1].InventoryItemTypeObject);
	}

	[Fact]
	public void DamageToNoHealthOpensTheDeathWindow () {
		MainMenuManager manager = null;
		PlayerCombat player = null;
		GameObject death = new GameObject ("DeathWindow");
		Host.RegisterPrefab ("Windows/Death", death);
		Host.Build (delegate {
			manager = Make ("_Manager", typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
			manager.DeathScreenPrefab = death;
			player = Make ("Player", typeof (PlayerCombat), typeof (PlayerDeath)).GetComponent<PlayerCombat> ();
		});
		Host.Step ();
		player.DoDamage (60, "Wolf");
		Assert.Equal (40, player.Health);
		Assert.Equal ("", manager.WindowString);
		player.DoDamage (60, "Wolf");
		Assert.Equal ("Death", manager.WindowString);
		Assert.True (manager.WindowObject);
		Assert.Equal ("Wolf", PhotonNetwork.player.CustomProperties ["KilledBy"]);
	}
}
