using System.Net;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Store, ads, redeem key, "get more plays" and character customisation (issue 5, jobs S1–S6).</summary>
public class StoreTests : GameTest {

	// ---- scene pieces ----

	/// <summary>The prefab UIFunctions.DoStatusBarWarning instantiates: a bar texture with its text.</summary>
	static void StatusBarPrefab () {
		GameObject bar = Make ("StatusBarText", typeof (GUITexture), typeof (StatusBarTextPrefab));
		Make ("StatusText", typeof (GUIText)).transform.parent = bar.transform;
		Host.RegisterPrefab ("Prefabs/UI/StatusBarText", bar);
	}

	/// <summary>The status bar text the player sees now, or null.</summary>
	static string StatusBar () {
		StatusBarTextPrefab bar = Object.FindObjectOfType<StatusBarTextPrefab> ();
		return bar == null ? null : bar.GetComponentInChildren<GUIText> ().text;
	}

	static CoinsManager Coins () {
		CoinsManager coins = Make ("Coins", typeof (CoinsManager)).GetComponent<CoinsManager> ();
		coins.coinsLeftText = Text ("CoinsText");
		return coins;
	}

	static GameObject Child (GameObject child, GameObject parent) {
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>The title scene's "_Manager" whose Shop window holds the two coin packs, each a button with its price label.</summary>
	static MainMenuManager ShopManager () {
		GameObject shop = new GameObject ("ShopWindow");
		Child (Button ("BuyFull", 0.3f, 0.5f, typeof (ButtonEffect), typeof (BuyFullCharge)), shop);
		Child (Text ("BuyFullText").gameObject, shop);
		Child (Button ("BuyUnlimited", 0.7f, 0.5f, typeof (ButtonEffect), typeof (BuyUnlimitedCharge)), shop);
		Child (Text ("BuyUnlimitedText").gameObject, shop);
		Host.RegisterPrefab ("Prefabs/UI/ShopWindow", shop);
		Make ("TopBarPanel", typeof (TopPanelEffect));
		MainMenuManager manager = Make ("_Manager", typeof (MainMenuManager)).GetComponent<MainMenuManager> ();
		manager.ShopWindowPrefab = shop;
		return manager;
	}

	/// <summary>Purchaser keeps the store in statics, as the engine keeps them for the whole run: each test starts with none.</summary>
	static void NoStoreYet () {
		foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof (Purchaser).GetField (field, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		StoreHost.Reset ();
	}

	/// <summary>The "ADS" object of the first scene (it keeps itself across loads), then the title, lobby and game scenes.</summary>
	static void AdScenes () {
		Host.RegisterScene ("Titlescreen", 0, null);
		Host.RegisterScene ("LOBBY", 1, null);
		Host.RegisterScene ("Game", 3, null);
		Host.Build (delegate { Make ("ADS", typeof (BannerAd), typeof (FullscreenAd), typeof (RewardAds)); });
		Host.Step ();
		Load ("Titlescreen");
	}

	static void Load (string scene) {
		Host.LoadScene (scene);
		Host.Step (2);
	}

	/// <summary>The redeem window (tag RedeemKeyPanel) with its code field, and its submit button.</summary>
	static RedeemPanel RedeemWindow (out GameObject submit) {
		GameObject window = Make ("RedeemKeyWindow", typeof (RedeemPanel));
		window.tag = "RedeemKeyPanel";
		RedeemPanel panel = window.GetComponent<RedeemPanel> ();
		panel.RedeemHolder = Child (new GameObject ("RedeemHolder"), window);
		panel.RedeemCodeTextField = Child (Make ("CodeField", typeof (UnityEngine.UI.InputField)), panel.RedeemHolder).GetComponent<UnityEngine.UI.InputField> ();
		submit = Child (Button ("RedeemKeyButton", 0.5f, 0.3f, typeof (ButtonEffect), typeof (RedeemKeyButton)), panel.RedeemHolder);
		panel.FinishHolder = Child (new GameObject ("FinishHolder"), window);
		panel.FinishMessageText = Child (Text ("FinishMessage").gameObject, panel.FinishHolder).GetComponent<GUIText> ();
		panel.FinishHolder.SetActive (false);
		return panel;
	}

	/// <summary>Points the game's time server setting at the stand-in on this machine.</summary>
	static TimeServer LocalTimeServer () {
		TimeServer server = new TimeServer (IPAddress.Loopback, 0);
		PlayerPrefs.SetString ("TimeServer", "127.0.0.1");
		PlayerPrefs.SetInt ("TimeServerPort", server.Port);
		return server;
	}

	static GameObject Piece (string name, GameObject parent, bool active) {
		GameObject go = Child (new GameObject (name), parent);
		go.SetActive (active);
		return go;
	}

	/// <summary>The customisation scene: both characters with their galleries (slot 0 of each is "nothing worn"), the buy
	/// holders, the "Gender" button (ChangeGender + ChangeGenderBtn) and the customise toggle with its panel.</summary>
	class Wardrobe {
		public CharacterCustomization Custom;
		public GameObject Male, Female, Gender, Toggle, Panel;
		public CoinsManager Coins;

		public GameObject Switch (string type, string direction) {
			GameObject b = Button ("Switch" + type + direction, direction == "right" ? 0.9f : 0.1f, type == "mask" ? 0.8f : type == "shirt" ? 0.5f : 0.2f, typeof (ButtonEffect), typeof (CustomizeCharacterSwitchItem));
			b.GetComponent<CustomizeCharacterSwitchItem> ().switchClothingType = type;
			b.GetComponent<CustomizeCharacterSwitchItem> ().directionSwitch = direction;
			Child (b, Panel);
			return b;
		}

		public GameObject BuyButton (string type) {
			GameObject holder = type == "mask" ? Custom.BuyMaskHolder : type == "shirt" ? Custom.BuyShirtHolder : Custom.BuyPantsHolder;
			GameObject b = Child (Button ("Buy" + type, 0.5f, type == "mask" ? 0.8f : type == "shirt" ? 0.5f : 0.2f, typeof (ButtonEffect), typeof (BuyCharacterItem)), holder);
			b.GetComponent<BuyCharacterItem> ().itemType = type;
			return b;
		}
	}

	static Wardrobe BuildWardrobe () {
		Wardrobe w = new Wardrobe ();
		Host.Build (delegate {
			w.Coins = Coins ();
			StatusBarPrefab ();
			w.Male = new GameObject ("MaleCharacter");
			w.Female = new GameObject ("FemaleCharacter");
			CharacterCustomization c = w.Custom = Make ("Customization", typeof (CharacterCustomization)).GetComponent<CharacterCustomization> ();
			c.MaleHairObject = Piece ("MaleHair", w.Male, true);
			c.MaleTorsoObject = Piece ("MaleTorso", w.Male, true);
			c.MaleMasks = new[] { null, Piece ("Bandana", w.Male, false), Piece ("Gas mask", w.Male, false) };
			c.MaleMasksHideHair = new[] { false, false, true };
			c.MaleMaskPrices = new[] { 0, 100, 250 };
			c.MaleShirts = new[] { null, Piece ("Hoodie", w.Male, false) };
			c.MaleShirtsPrices = new[] { 0, 0 };
			c.MalePants = new[] { null, Piece ("Jeans", w.Male, false) };
			c.MalePantsPrices = new[] { 0, 80 };
			c.FemaleHairObject = Piece ("FemaleHair", w.Female, true);
			c.FemaleArmsObject = Piece ("FemaleArms", w.Female, true);
			c.FemaleLegsObject = Piece ("FemaleLegs", w.Female, true);
			c.FemaleMasks = new[] { null, Piece ("Veil", w.Female, false) };
			c.FemaleMasksHideHair = new[] { false, true };
			c.FemaleMaskPrices = new[] { 0, 60 };
			c.FemaleShirts = new[] { null, Piece ("Blouse", w.Female, false) };
			c.FemaleShirtsPrices = new[] { 0, 40 };
			c.FemalePants = new[] { null, Piece ("Skirt", w.Female, false) };
			c.FemalePantsPrices = new[] { 0, 30 };
			w.Panel = new GameObject ("ClothingCustomizer");
			c.BuyMaskHolder = Child (new GameObject ("BuyMaskHolder"), w.Panel);
			c.BuyMaskText = Child (Text ("BuyMaskText").gameObject, c.BuyMaskHolder).GetComponent<GUIText> ();
			c.BuyShirtHolder = Child (new GameObject ("BuyShirtHolder"), w.Panel);
			c.BuyShirtText = Child (Text ("BuyShirtText").gameObject, c.BuyShirtHolder).GetComponent<GUIText> ();
			c.BuyPantsHolder = Child (new GameObject ("BuyPantsHolder"), w.Panel);
			c.BuyPantsText = Child (Text ("BuyPantsText").gameObject, c.BuyPantsHolder).GetComponent<GUIText> ();
			w.Panel.SetActive (false);
			w.Gender = Button ("Gender", 0.1f, 0.9f, typeof (ButtonEffect), typeof (ChangeGender), typeof (ChangeGenderBtn));
			w.Gender.GetComponent<ChangeGender> ().MaleCharacterObject = w.Male;
			w.Gender.GetComponent<ChangeGender> ().FemaleCharacterObject = w.Female;
			w.Toggle = Button ("CustomizeButton", 0.9f, 0.9f, typeof (ButtonEffect), typeof (CustomizeCharacterToggle));
			w.Toggle.GetComponent<GUITexture> ().texture = new Texture2D (1, 1);
			w.Toggle.GetComponent<CustomizeCharacterToggle> ().ClothingCustomizer = w.Panel;
		});
		Host.Step ();
		return w;
	}

	static GameObject Multiplayer () {
		GameObject mp = Make ("MULTIPLAYER", typeof (PhotonView), typeof (RpcHandler));
		mp.GetComponent<PhotonView> ().viewID = 1;
		return mp;
	}

	static void JoinRoom () {
		PhotonNetwork.ConnectUsingSettings ("1.0");
		Host.Step (3);
		PhotonNetwork.CreateRoom ("room", new RoomOptions { MaxPlayers = 10 }, null);
		Host.Step (3);
		Assert.NotNull (PhotonNetwork.room);
	}

	// ---- S1 buy coins ----

	[Fact]
	public void TheShopShowsBothPricesAndAnUnpaidPurchaseGivesNoCoins () {
		NoStoreYet ();
		MainMenuManager manager = null;
		CoinsManager coins = null;
		Host.Build (delegate {
			Make ("PURCHASES", typeof (Purchaser));
			coins = Coins ();
			manager = ShopManager ();
			StatusBarPrefab ();
		});
		Host.Step (2);
		manager.ToggleWindowPanel (string.Empty, string.Empty, "Shop", string.Empty);
		Host.Step ();
		Assert.Equal ("$0.01", GameObject.Find ("BuyFullText").GetComponent<GUIText> ().text);
		Assert.Equal ("$0.01", GameObject.Find ("BuyUnlimitedText").GetComponent<GUIText> ().text);

		Click (GameObject.Find ("BuyFull"));
		Click (GameObject.Find ("BuyUnlimited"));
		Assert.Contains ("[Unity IAP] purchase of 5000_coins not paid", Host.Log);
		Assert.Contains ("[Unity IAP] purchase of 50000_coins not paid", Host.Log);
		Assert.Equal ("0", coins.coinsLeftText.text);
		Assert.False (PlayerPrefs.HasKey ("RemovedAds"));
	}

	[Fact]
	public void APaidPurchaseWhoseReceiptCannotBeVerifiedIsRefusedAndNoneStartsBeforeTheStoreIsReady () {
		NoStoreYet ();
		GameObject full = null, unlimited = null;
		CoinsManager coins = null;
		Host.Build (delegate {
			Make ("PURCHASES", typeof (Purchaser));
			coins = Coins ();
			StatusBarPrefab ();
			full = Button ("BuyFull", 0.3f, 0.5f, typeof (ButtonEffect), typeof (BuyFullCharge));
			Text ("BuyFullText");
			unlimited = Button ("BuyUnlimited", 0.7f, 0.5f, typeof (ButtonEffect), typeof (BuyUnlimitedCharge));
			Text ("BuyUnlimitedText");
		});
		// A purchase asked for in the frame the store starts, before it is ready, is not started.
		Host.Step ();
		full.GetComponent<BuyFullCharge> ().Action ();
		Host.Step ();
		Assert.DoesNotContain ("[Unity IAP] purchase of 5000_coins started", Host.Log);

		StoreHost.MarkNextPurchasePaid ();
		Click (unlimited);
		Assert.Contains ("[Unity IAP] purchase of 50000_coins paid", Host.Log);
		Assert.Equal ("Error purchasing content.", StatusBar ());
		Assert.Equal ("0", coins.coinsLeftText.text);
		Assert.False (PlayerPrefs.HasKey ("RemovedAds"));

		StoreHost.MarkNextPurchasePaid ();
		Click (full);
		Assert.Contains ("[Unity IAP] purchase of 5000_coins paid", Host.Log);
		Assert.Equal ("Error purchasing content.", StatusBar ());
		Assert.Equal (0, (int)ObscuredPrefs.GetInt ("GameCoins"));
	}

	// ---- S2 ads ----

	[Fact]
	public void TheBannerShowsInTheLobbyAndIsRemovedInTheGame () {
		AdScenes ();
		int shown = BannerView.ShowCount, visible = BannerView.VisibleCount;
		Load ("LOBBY");
		Assert.Equal (shown + 1, BannerView.ShowCount);
		Assert.Equal (visible + 1, BannerView.VisibleCount);
		Load ("Game");
		Assert.Equal (visible, BannerView.VisibleCount);
	}

	[Fact]
	public void AdsAreLeftOutWhenRemovedOrPlaysAreUnlimited () {
		AdScenes ();
		int banners = BannerView.ShowCount, fullscreens = InterstitialAd.ShowCount;
		PlayerPrefs.SetInt ("RemovedAds", 1);
		PlayerPrefs.SetInt ("GameWasPlayed", 1);
		GameObject.Find ("ADS").GetComponent<FullscreenAd> ().RequestShowInterstitial ();
		Load ("LOBBY");
		PlayerPrefs.DeleteKey ("RemovedAds");
		ObscuredPrefs.SetInt ("UnlimitedPlays", 1);
		GameObject.Find ("ADS").GetComponent<FullscreenAd> ().RequestShowInterstitial ();
		Load ("Game");
		Load ("LOBBY");
		Assert.Equal (banners, BannerView.ShowCount);
		Assert.Equal (fullscreens, InterstitialAd.ShowCount);
		Assert.Equal (1, PlayerPrefs.GetInt ("GameWasPlayed"));
	}

	[Fact]
	public void TheFullscreenAdShowsOnceBackInTheMenuAfterAPlayedGameOnly () {
		AdScenes ();
		FullscreenAd ad = GameObject.Find ("ADS").GetComponent<FullscreenAd> ();
		int shown = InterstitialAd.ShowCount;
		// Asked for at the end of a match, as the death and win windows do, but no game was played: dropped.
		ad.RequestShowInterstitial ();
		Host.Step ();
		Load ("Titlescreen");
		Assert.Equal (shown, InterstitialAd.ShowCount);

		ad.RequestShowInterstitial ();
		PlayerPrefs.SetInt ("GameWasPlayed", 1);
		Load ("Game");
		Assert.Equal (shown, InterstitialAd.ShowCount);
		Load ("Titlescreen");
		Assert.Equal (shown + 1, InterstitialAd.ShowCount);
		Assert.Equal (0, PlayerPrefs.GetInt ("GameWasPlayed"));
		Load ("LOBBY");
		Assert.Equal (shown + 1, InterstitialAd.ShowCount);
	}

	// ---- S3 watch an ad ----

	[Fact]
	public void WatchingAnAdGives200Coins () {
		GameObject watch = null;
		CoinsManager coins = null;
		Host.Build (delegate {
			Make ("ADS", typeof (RewardAds));
			coins = Coins ();
			StatusBarPrefab ();
			watch = Button ("WatchAdButton", 0.5f, 0.5f, typeof (ButtonEffect), typeof (WatchAdCoinReward));
		});
		Host.Step ();
		Click (watch);
		Assert.Equal ("200", coins.coinsLeftText.text);
		Assert.Equal ("You have been rewarded 200 coins.", StatusBar ());
	}

	[Fact]
	public void TheDoubleCoinsAdAddsTheLastGamesCoinsOnceThenAdsGiveTheFlat200 () {
		GameObject watch = null, doubler = null;
		Host.Build (delegate {
			Make ("ADS", typeof (RewardAds));
			Coins ();
			StatusBarPrefab ();
			watch = Button ("WatchAdButton", 0.3f, 0.5f, typeof (ButtonEffect), typeof (WatchAdCoinReward));
			doubler = Button ("DoubleCoinsButton", 0.7f, 0.5f, typeof (ButtonEffect), typeof (WatchAdCoinReward));
			doubler.GetComponent<WatchAdCoinReward> ().isDoubleCoins = true;
		});
		ObscuredPrefs.SetInt ("GameCoins", 1000);
		ObscuredPrefs.SetInt ("LastGameCoins", 650);
		Host.Step ();
		Click (doubler);
		Assert.Equal (1650, (int)ObscuredPrefs.GetInt ("GameCoins"));
		Assert.Equal ("You have been rewarded an extra 650 coins!", StatusBar ());
		Assert.False (ObscuredPrefs.GetBool ("IsDoubleCoins"));
		Click (watch);
		Assert.Equal (1850, (int)ObscuredPrefs.GetInt ("GameCoins"));
	}

	// ---- S4 redeem a key ----

	[Fact]
	public void RedeemingAKeyAsksTheTimeServerAndRefusesAnExpiredKey () {
		using (TimeServer server = LocalTimeServer ()) {
			RedeemPanel panel = null;
			GameObject submit = null;
			Host.Build (delegate { panel = RedeemWindow (out submit); });
			Host.Step ();
			panel.RedeemCodeTextField.text = "free-plays-2017";
			Click (submit);
			Assert.Equal (2, server.Requests);
			Assert.False (panel.RedeemHolder.activeSelf);
			Assert.True (panel.FinishHolder.activeSelf);
			Assert.Equal ("Failed.  Expired key.", panel.FinishMessageText.text);
			Assert.Equal (0, (int)ObscuredPrefs.GetInt ("UnlimitedPlays"));
		}
	}

	[Fact]
	public void TheOnlineTimeIsTheTimeServersClockInUnixSeconds () {
		using (LocalTimeServer ()) {
			int online = TimeOnlineFunctions.GetOnlineUnixTime ();
			Assert.InRange (online - TimeOnlineFunctions.GetSystemOnlineUnixTime (), -2, 2);
			Assert.InRange ((TimeOnlineFunctions.GetNetworkTime () - System.DateTime.Now).TotalSeconds, -2.0, 2.0);
		}
	}

	// ---- S5 get more plays ----

	[Fact]
	public void GetMorePlaysYesOpensTheShopAndNoJustClosesThePrompt () {
		NoStoreYet ();
		MainMenuManager manager = null;
		Host.Build (delegate { Make ("PURCHASES", typeof (Purchaser)); manager = ShopManager (); });
		Host.Step ();
		foreach (string answer in new[] { "no", "yes" }) {
			GameObject prompt = null;
			Host.Build (delegate {
				prompt = new GameObject ("GetPlaysPrompt");
				prompt.tag = "PlaysPanel";
				Child (Button ("yes", 0.3f, 0.4f, typeof (ButtonEffect), typeof (GetPlaysButtons)), prompt);
				Child (Button ("no", 0.7f, 0.4f, typeof (ButtonEffect), typeof (GetPlaysButtons)), prompt);
			});
			Host.Step ();
			Click (GameObject.Find (answer));
			Assert.True (prompt == null);
			Assert.Equal (answer == "yes" ? "Shop" : "", manager.WindowString);
		}
		Assert.NotNull (GameObject.Find ("BuyFullText"));
	}

	// ---- S6 customise the character ----

	[Fact]
	public void CustomisingTheCharacterBrowsesAMaskAndBuysItWithCoins () {
		Wardrobe w = BuildWardrobe ();
		GameObject maskRight = w.Switch ("mask", "right");
		GameObject buyMask = w.BuyButton ("mask");
		w.Coins.AddRemoveCoins (120);
		Assert.Equal ("male", PlayerPrefs.GetString ("CurrentGameGender"));
		Assert.True (w.Male.activeSelf);
		Assert.False (w.Female.activeSelf);

		Click (w.Toggle);
		Assert.True (w.Panel.activeSelf);
		Assert.False (w.Custom.BuyMaskHolder.activeSelf);
		Assert.False (w.Gender.activeSelf);
		Assert.Null (w.Toggle.GetComponent<GUITexture> ().texture);

		Click (maskRight);
		Assert.True (w.Custom.MaleMasks [1].activeSelf);
		Assert.True (w.Custom.BuyMaskHolder.activeSelf);
		Assert.Equal ("100", w.Custom.BuyMaskText.text);

		Click (buyMask);
		Assert.Equal ("20", w.Coins.coinsLeftText.text);
		Assert.Equal (1, (int)ObscuredPrefs.GetInt ("Bandana_Owned"));
		Assert.False (w.Custom.BuyMaskHolder.activeSelf);
	}

	[Fact]
	public void AnItemCostingMoreThanTheCoinsIsRefusedAnEqualBalanceBuysItAndOwnedItemsNeedNoBuying () {
		Wardrobe w = BuildWardrobe ();
		GameObject maskLeft = w.Switch ("mask", "left"), maskRight = w.Switch ("mask", "right");
		GameObject buyMask = w.BuyButton ("mask");
		w.Coins.AddRemoveCoins (249);
		Click (w.Toggle);

		Click (maskLeft); // wraps round from "nothing" to the last mask
		Assert.True (w.Custom.MaleMasks [2].activeSelf);
		Assert.False (w.Custom.MaleHairObject.activeSelf);
		Assert.Equal ("250", w.Custom.BuyMaskText.text);
		Click (buyMask);
		Assert.Equal ("Not enough coins for this item.", StatusBar ());
		Assert.Equal ("249", w.Coins.coinsLeftText.text);
		Assert.Equal (0, (int)ObscuredPrefs.GetInt ("Gas mask_Owned"));
		Assert.True (w.Custom.BuyMaskHolder.activeSelf);

		w.Coins.AddRemoveCoins (1);
		Click (buyMask);
		Assert.Equal ("0", w.Coins.coinsLeftText.text);
		Assert.Equal (1, (int)ObscuredPrefs.GetInt ("Gas mask_Owned"));

		Click (maskRight); // round to "nothing": free
		Assert.True (w.Custom.MaleHairObject.activeSelf);
		Assert.False (w.Custom.BuyMaskHolder.activeSelf);
		Click (maskLeft); // back to the owned one
		Assert.False (w.Custom.BuyMaskHolder.activeSelf);
		Assert.Equal ("0", w.Coins.coinsLeftText.text);
	}

	[Fact]
	public void TheGenderButtonSwitchesTheCharacterAndTheChoiceIsRemembered () {
		Wardrobe w = BuildWardrobe ();
		ObscuredPrefs.SetString ("FemaleOutfit", "1,1,0");
		Click (w.Gender);
		Assert.Equal ("female", PlayerPrefs.GetString ("CurrentGameGender"));
		Assert.False (w.Male.activeSelf);
		Assert.True (w.Female.activeSelf);
		Assert.True (w.Custom.FemaleMasks [1].activeSelf);
		Assert.False (w.Custom.FemaleHairObject.activeSelf);
		Assert.True (w.Custom.FemaleShirts [1].activeSelf);
		Assert.False (w.Custom.FemaleArmsObject.activeSelf);
		Assert.True (w.Custom.FemaleLegsObject.activeSelf);

		// Next run of the game: the scene starts with the female character, whose clothes the galleries browse.
		Host.Reset ();
		w = BuildWardrobe ();
		GameObject pantsRight = w.Switch ("pants", "right");
		Assert.True (w.Female.activeSelf);
		Assert.False (w.Male.activeSelf);
		Click (w.Toggle);
		Click (pantsRight);
		Assert.True (w.Custom.FemalePants [1].activeSelf);
		Assert.False (w.Custom.FemaleLegsObject.activeSelf);
		Assert.Equal ("30", w.Custom.BuyPantsText.text);
		Assert.False (w.Custom.MalePants [1].activeSelf);
	}

	[Fact]
	public void TheSecondTapOfTheToggleClosesThePanelAndSavesTheOutfitForTheNextRun () {
		Wardrobe w = BuildWardrobe ();
		GameObject shirtRight = w.Switch ("shirt", "right");
		Texture2D icon = new Texture2D (1, 1);
		w.Toggle.GetComponent<CustomizeCharacterToggle> ().shirtIconTexture = icon;
		Click (w.Toggle);
		Click (shirtRight);
		Click (w.Toggle);
		Assert.False (w.Panel.activeSelf);
		Assert.True (w.Gender.activeSelf);
		Assert.Same (icon, w.Toggle.GetComponent<GUITexture> ().texture);
		Assert.Equal ("0,1,0", (string)ObscuredPrefs.GetString ("MaleOutfit"));

		// Next run of the game: the character wears the saved shirt.
		Host.Reset ();
		w = BuildWardrobe ();
		Assert.True (w.Custom.MaleShirts [1].activeSelf);
		Assert.False (w.Custom.MaleTorsoObject.activeSelf);
	}

	[Fact]
	public void TheGenderToggleShowsAndSavesItsChoice () {
		GameObject button = null, male = null, female = null;
		Texture2D maleImage = new Texture2D (1, 1), femaleImage = new Texture2D (1, 1);
		Host.Build (delegate {
			male = new GameObject ("Male");
			female = new GameObject ("Female");
			button = Button ("GenderToggle", 0.5f, 0.5f, typeof (ButtonEffect), typeof (ToggleGenderButton));
			ToggleGenderButton t = button.GetComponent<ToggleGenderButton> ();
			t.GenderImage = button;
			t.MaleImageTexture = maleImage;
			t.FemaleImageTexture = femaleImage;
			t.MaleObject = male;
			t.FemaleObject = female;
		});
		Host.Step ();
		Assert.Equal ("female", PlayerPrefs.GetString ("CurrentGender"));
		Assert.Same (femaleImage, button.GetComponent<GUITexture> ().texture);
		Click (button);
		Assert.Equal ("male", PlayerPrefs.GetString ("CurrentGender"));
		Assert.Same (maleImage, button.GetComponent<GUITexture> ().texture);
		Assert.True (male.activeSelf);
		Assert.False (female.activeSelf);
	}

	[Fact]
	public void WornClothesAreShownOnThePlayerAndSentToTheOthersInTheRoom () {
		GameObject helmet = null, vest = null, hair = null, player = null;
		Host.Build (delegate {
			Make ("MEMORY", typeof (MultiplayerMemory));
			Multiplayer ();
			player = new GameObject ("Player_Ann");
			player.tag = "Player";
			GameObject visuals = Child (new GameObject ("PlayerVisuals"), player);
			GameObject holder = Child (Make ("ClothingHolder", typeof (ClothesHolderHandler)), visuals);
			helmet = Piece ("Helmet L1", holder, false);
			vest = Piece ("Armor vest L1", holder, false);
			hair = Piece ("Hair", holder, true);
			holder.GetComponent<ClothesHolderHandler> ().clothingObjectArray = new[] { helmet, vest };
			holder.GetComponent<ClothesHolderHandler> ().hairGameObject = hair;
		});
		Host.Step ();
		JoinRoom ();
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		MultiplayerMemory.instance.PlayerInventory = "176;1;0,161;1;0";
		InventoryItemFunctions.WearItem (0);
		Assert.True (helmet.activeSelf);
		Assert.False (vest.activeSelf);
		Assert.True (hair.activeSelf);
		PhotonHost.SentRpc sent = PhotonHost.SentRpcs.Find (r => r.Method == "SetPlayerClothingItems");
		Assert.Same (bob, sent.To);
		Assert.Equal (new object[] { "Player_Ann", "176;0;0;0;0;0" }, sent.Args);

		InventoryItemFunctions.WearItem (1);
		Assert.True (helmet.activeSelf);
		Assert.True (vest.activeSelf);
		sent = PhotonHost.SentRpcs.FindLast (r => r.Method == "SetPlayerClothingItems");
		Assert.Equal (new object[] { "Player_Ann", "176;0;0;0;0;161" }, sent.Args);
	}

	/// <summary>The local player "Player_Ann" (tag Player) with its cosmetics: slot 0 of each gallery is "nothing worn".</summary>
	static CosmeticsHolder CosmeticsPlayer () {
		GameObject player = new GameObject ("Player_Ann");
		player.tag = "Player";
		CosmeticsHolder cosmetics = Child (Make ("Cosmetics", typeof (CosmeticsHolder)), player).GetComponent<CosmeticsHolder> ();
		cosmetics.MasksObjects = new[] { null, Piece ("Veil", player, false) };
		cosmetics.ShirtsObjects = new[] { null, Piece ("Blouse", player, false) };
		cosmetics.PantsObjects = new[] { null, Piece ("Skirt", player, false) };
		cosmetics.MaleMasksHideHair = new[] { false, false };
		cosmetics.FemaleMasksHideHair = new[] { false, true };
		cosmetics.HairObject = Piece ("Hair", player, true);
		cosmetics.BodyObject = Piece ("Chest", player, true);
		cosmetics.ArmsObject = Piece ("Arms", player, true);
		cosmetics.LegsObject = Piece ("Legs", player, true);
		return cosmetics;
	}

	[Fact]
	public void TheCharacterCosmeticsAreShownAndSentToTheOthersOnly () {
		CosmeticsHolder cosmetics = null;
		Host.Build (delegate {
			Multiplayer ();
			cosmetics = CosmeticsPlayer ();
		});
		Host.Step ();
		JoinRoom ();
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		cosmetics.DoVisualClothing ("female", "1,1,0");
		Assert.True (cosmetics.MasksObjects [1].activeSelf);
		Assert.False (cosmetics.HairObject.activeSelf);
		Assert.True (cosmetics.ShirtsObjects [1].activeSelf);
		Assert.False (cosmetics.ArmsObject.activeSelf);
		Assert.True (cosmetics.LegsObject.activeSelf);
		PhotonHost.SentRpc sent = Assert.Single (PhotonHost.SentRpcs);
		Assert.Equal ("SetPlayerCosmetics", sent.Method);
		Assert.Same (bob, sent.To);
		Assert.Equal (new object[] { "Player_Ann", "female", "1,1,0" }, sent.Args);
	}

	[Fact]
	public void AMatchStartPutsTheSavedOutfitOnThePlayerAndSendsItToTheOthers () {
		PlayerPrefs.SetString ("CurrentGameGender", "female");
		ObscuredPrefs.SetString ("FemaleOutfit", "0,1,1");
		CosmeticsHolder cosmetics = null;
		Host.RegisterScene ("Game", 3, delegate {
			Multiplayer ().AddComponent<GameNetworking> ();
			cosmetics = CosmeticsPlayer ();
		});
		JoinRoom ();
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		Load ("Game");
		Assert.True (cosmetics.ShirtsObjects [1].activeSelf);
		Assert.False (cosmetics.ArmsObject.activeSelf);
		Assert.True (cosmetics.PantsObjects [1].activeSelf);
		Assert.False (cosmetics.LegsObject.activeSelf);
		PhotonHost.SentRpc sent = PhotonHost.SentRpcs.Find (r => r.Method == "SetPlayerCosmetics");
		Assert.Same (bob, sent.To);
		Assert.Equal (new object[] { "Player1", "female", "0,1,1" }, sent.Args);
	}
}
