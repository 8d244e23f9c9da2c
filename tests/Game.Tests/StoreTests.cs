/*
 * Exercises the title scene's shop, ads, key redemption, "get more plays" prompt and character
 * customiser by clicking the built scenes and reading the texts, prefs, log lines and counters
 * they change. Purchases go through Purchaser against StoreHost, whose log lines show whether a
 * purchase started or was paid. Ad shows are counted in static counters on BannerView and
 * InterstitialAd, so each test compares against the counts it read at its start. Redeeming talks
 * to a TimeServer on the loopback address, and the customiser tests use Host.Reset to begin a new
 * run that keeps the saved prefs.
 */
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

	/// <summary>The status bar text the player sees now, or null.</summary>
	static string StatusBar () {
		// FindObjectOfType returns only an active bar, so a hidden or destroyed bar gives null
		// instead of old text.
		StatusBarTextPrefab bar = Object.FindObjectOfType<StatusBarTextPrefab> ();
		return bar == null ? null : bar.GetComponentInChildren<GUIText> ().text;
	}

	/// <summary>
	/// The coins text uses thousands separators, so 1850 reads "1,850".
	/// </summary>
	static string Coins () { return GameObject.Find ("CoinsText").GetComponent<GUIText> ().text; }

	/// <summary>Purchaser keeps the store in statics, as the engine keeps them for the whole run: each test starts with none.</summary>
	static void NoStoreYet () {
		// The two private statics are found by name. If a field is renamed, GetField returns null
		// and SetValue throws, which fails every test that calls this.
		foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof (Purchaser).GetField (field, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		// StoreHost is reset in the same step, so the store starts empty on both sides.
		StoreHost.Reset ();
	}

	static void Load (string scene) {
		// Two steps after the load let the new scene's start-up run before the caller checks
		// counters such as the banner shows.
		Host.LoadScene (scene);
		Host.Step (2);
	}

	/// <summary>The title scene as the example builds it (its windows, coins, ads and character customisation), loaded.</summary>
	static CharacterCustomization TitleCharacter () {
		// One more step after the title load runs before the customiser is looked up.
		Title ();
		Host.Step ();
		return Object.FindObjectOfType<CharacterCustomization> ();
	}

	/// <summary>The title, whose "ADS" object keeps itself across loads, then the loading scene and the match scene
	/// LOBBY (empty here).</summary>
	static void AdScenes () {
		// Registering these two scenes lets the ADS object be followed from the title into the
		// loading and match scenes. LOBBY is built with nothing in it.
		Host.RegisterScene ("LoadingScreen", 2, Scenes.BuildLoading);
		Host.RegisterScene ("LOBBY", 3, null);
		TitleCharacter ();
	}

	/// <summary>Points the game's time server setting at the stand-in on this machine.</summary>
	static TimeServer LocalTimeServer () {
		// Port 0 lets the system pick a free port, which is written with the loopback address into
		// the prefs the game reads. The caller disposes the server.
		TimeServer server = new TimeServer (IPAddress.Loopback, 0);
		PlayerPrefs.SetString ("TimeServer", "127.0.0.1");
		PlayerPrefs.SetInt ("TimeServerPort", server.Port);
		return server;
	}

	static GameObject Piece (string name, GameObject parent, bool active) {
		// The active state set here is the starting visibility the later assertions compare
		// against.
		GameObject go = Under (parent, new GameObject (name));
		go.SetActive (active);
		return go;
	}

	// ---- S1 buy coins ----

	[Fact]
	public void TheShopShowsBothPricesAndAnUnpaidPurchaseGivesNoCoins () {
		// The store statics are cleared so this test's store starts up in this scene.
		NoStoreYet ();
		TitleCharacter ();
		// Both packs show the store's price, here "$0.01" each.
		Click (GameObject.Find ("BuyButton"));
		Assert.Equal ("$0.01", GameObject.Find ("BuyFullText").GetComponent<GUIText> ().text);
		Assert.Equal ("$0.01", GameObject.Find ("BuyUnlimitedText").GetComponent<GUIText> ().text);

		// Neither purchase is marked paid, so both are logged as not paid, no coins are added and
		// RemovedAds is never written.
		Click (GameObject.Find ("BuyFull"));
		Click (GameObject.Find ("BuyUnlimited"));
		Assert.Contains ("[Unity IAP] purchase of 5000_coins not paid", Host.Log);
		Assert.Contains ("[Unity IAP] purchase of 50000_coins not paid", Host.Log);
		Assert.Equal ("0", Coins ());
		Assert.False (PlayerPrefs.HasKey ("RemovedAds"));
	}

	[Fact]
	public void APaidPurchaseWhoseReceiptCannotBeVerifiedIsRefusedAndNoneStartsBeforeTheStoreIsReady () {
		NoStoreYet ();
		Title ();
		// A purchase asked for in the frame the store starts, before it is ready, is not started.
		GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().ToggleWindowPanel ("", "", "Shop", "");
		// The shop is opened and BuyFull pressed in the same frame, before any step, so the
		// purchase is asked for before the store is ready and no "started" line appears.
		GameObject.Find ("BuyFull").GetComponent<BuyFullCharge> ().Action ();
		Host.Step ();
		Assert.DoesNotContain ("[Unity IAP] purchase of 5000_coins started", Host.Log);

		// MarkNextPurchasePaid covers only the next purchase, so it is called again before the
		// second one. Both paid purchases fail receipt checking, show "Error purchasing content."
		// and add no coins.
		StoreHost.MarkNextPurchasePaid ();
		Click (GameObject.Find ("BuyUnlimited"));
		Assert.Contains ("[Unity IAP] purchase of 50000_coins paid", Host.Log);
		Assert.Equal ("Error purchasing content.", StatusBar ());
		Assert.Equal ("0", Coins ());
		Assert.False (PlayerPrefs.HasKey ("RemovedAds"));

		StoreHost.MarkNextPurchasePaid ();
		Click (GameObject.Find ("BuyFull"));
		Assert.Contains ("[Unity IAP] purchase of 5000_coins paid", Host.Log);
		Assert.Equal ("Error purchasing content.", StatusBar ());
		Assert.Equal (0, (int)ObscuredPrefs.GetInt ("GameCoins"));
	}

	// ---- S2 ads ----

	[Fact]
	public void TheBannerShowsInTheLobbyAndIsRemovedInTheGame () {
		AdScenes ();
		// The counters are static and keep counting across tests, so only the rise from these
		// start values is checked.
		int shown = BannerView.ShowCount, visible = BannerView.VisibleCount;
		Load ("LOBBY");
		// The lobby shows the banner once, and moving on to the loading scene hides it, which
		// brings VisibleCount back down.
		Assert.Equal (shown + 1, BannerView.ShowCount);
		Assert.Equal (visible + 1, BannerView.VisibleCount);
		Load ("LoadingScreen");
		Assert.Equal (visible, BannerView.VisibleCount);
	}

	[Fact]
	public void AdsAreLeftOutWhenRemovedOrPlaysAreUnlimited () {
		AdScenes ();
		int banners = BannerView.ShowCount, fullscreens = InterstitialAd.ShowCount;
		// With RemovedAds and a played game, the requested interstitial is not shown and the lobby
		// shows no banner.
		PlayerPrefs.SetInt ("RemovedAds", 1);
		PlayerPrefs.SetInt ("GameWasPlayed", 1);
		GameObject.Find ("ADS").GetComponent<FullscreenAd> ().RequestShowInterstitial ();
		Load ("LOBBY");
		PlayerPrefs.DeleteKey ("RemovedAds");
		// With RemovedAds deleted but unlimited plays bought, ads are still left out through
		// loading and lobby. GameWasPlayed stays 1 because no ad consumed it.
		ObscuredPrefs.SetInt ("UnlimitedPlays", 1);
		GameObject.Find ("ADS").GetComponent<FullscreenAd> ().RequestShowInterstitial ();
		Load ("LoadingScreen");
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
		// The request just made is dropped because no game was played, so neither this step nor
		// the title load after it shows anything.
		Host.Step ();
		Load ("Titlescreen");
		Assert.Equal (shown, InterstitialAd.ShowCount);

		// Asked again, now with a played game: the loading scene shows nothing, the title shows it
		// once and clears GameWasPlayed, and the lobby after that adds no more.
		ad.RequestShowInterstitial ();
		PlayerPrefs.SetInt ("GameWasPlayed", 1);
		Load ("LoadingScreen");
		Assert.Equal (shown, InterstitialAd.ShowCount);
		Load ("Titlescreen");
		Assert.Equal (shown + 1, InterstitialAd.ShowCount);
		Assert.Equal (0, PlayerPrefs.GetInt ("GameWasPlayed"));
		Load ("LOBBY");
		Assert.Equal (shown + 1, InterstitialAd.ShowCount);
	}

	// ---- S3 watch an ad ----

	[Fact]
	public void TheDoubleCoinsAdAddsTheLastGamesCoinsOnceThenAnAdGivesTheFlat200 () {
		// 1000 coins plus the last game's 650 give 1650, and the double-coins flag is cleared so
		// it pays only once. The plain ad then adds 200, giving 1,850.
		ObscuredPrefs.SetInt ("GameCoins", 1000);
		ObscuredPrefs.SetInt ("LastGameCoins", 650);
		TitleCharacter ();
		Click (GameObject.Find ("BuyButton"));
		Click (GameObject.Find ("DoubleCoinsButton"));
		Assert.Equal (1650, (int)ObscuredPrefs.GetInt ("GameCoins"));
		Assert.Equal ("You have been rewarded an extra 650 coins!", StatusBar ());
		Assert.False (ObscuredPrefs.GetBool ("IsDoubleCoins"));
		Click (GameObject.Find ("WatchAdButton"));
		Assert.Equal ("1,850", Coins ());
		Assert.Equal ("You have been rewarded 200 coins.", StatusBar ());
	}

	// ---- S4 redeem a key ----

	[Fact]
	public void RedeemingAKeyAsksTheTimeServerAndRefusesAnExpiredKey () {
		// using disposes the server when the block ends, even if an assertion fails.
		using (TimeServer server = LocalTimeServer ()) {
			TitleCharacter ();
			Click (GameObject.Find ("RedeemButton"));
			RedeemPanel panel = GameObject.FindWithTag ("RedeemKeyPanel").GetComponent<RedeemPanel> ();
			// Pressing RedeemKeyButton makes two requests to the time server. The key is refused
			// as expired: the redeem part hides, the finish part shows the failure text and
			// UnlimitedPlays stays 0.
			panel.RedeemCodeTextField.text = "free-plays-2017";
			Click (GameObject.Find ("RedeemKeyButton"));
			Assert.Equal (2, server.Requests);
			Assert.False (panel.RedeemHolder.activeSelf);
			Assert.True (panel.FinishHolder.activeSelf);
			Assert.Equal ("Failed.  Expired key.", panel.FinishMessageText.text);
			Assert.Equal (0, (int)ObscuredPrefs.GetInt ("UnlimitedPlays"));
		}
	}

	// ---- S5 get more plays ----

	[Fact]
	public void GetMorePlaysYesOpensTheShopAndNoJustClosesThePrompt () {
		NoStoreYet ();
		// The title is rebuilt for each answer. "no" closes the prompt and leaves no window, while
		// "yes" closes it and opens the shop, whose BuyFullText is found after the loop.
		foreach (string answer in new[] { "no", "yes" }) {
			TitleCharacter ();
			Click (GameObject.Find (answer));
			Assert.Null (GameObject.FindWithTag ("PlaysPanel"));
			Assert.Equal (answer == "yes" ? "Shop" : "", GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().WindowString);
		}
		Assert.NotNull (GameObject.Find ("BuyFullText"));
	}

	// ---- S6 customise the character ----

	[Fact]
	public void CustomisingTheCharacterBrowsesTheMasksAndBuysOneWithEnoughCoinsOnly () {
		// 100 coins are too few for the 250 mask and exactly enough for the 100 one.
		ObscuredPrefs.SetInt ("GameCoins", 100);
		CharacterCustomization c = TitleCharacter ();
		GameObject toggle = GameObject.Find ("CustomizeButton"), gender = GameObject.Find ("Gender");
		Assert.Equal ("male", PlayerPrefs.GetString ("CurrentGameGender"));
		Assert.NotNull (GameObject.Find ("MaleCharacter"));
		Assert.Null (GameObject.Find ("FemaleCharacter"));

		// Opening the customiser hides the mask buy holder and the gender button and clears the
		// toggle's texture.
		Click (toggle);
		Assert.True (toggle.GetComponent<CustomizeCharacterToggle> ().ClothingCustomizer.activeSelf);
		Assert.False (c.BuyMaskHolder.activeSelf);
		Assert.False (gender.activeSelf);
		Assert.Null (toggle.GetComponent<GUITexture> ().texture);

		// Mask 2 hides the hair and costs 250. Buying it with 100 coins shows the status text,
		// keeps the 100, leaves the mask unowned and keeps the buy holder shown.
		Click (GameObject.Find ("MaskLeft")); // wraps round from "nothing" to the last mask
		Assert.True (c.MaleMasks [2].activeSelf);
		Assert.False (c.MaleHairObject.activeSelf);
		Assert.Equal ("250", c.BuyMaskText.text);
		Click (GameObject.Find ("BuyMask"));
		Assert.Equal ("Not enough coins for this item.", StatusBar ());
		Assert.Equal ("100", Coins ());
		Assert.Equal (0, (int)ObscuredPrefs.GetInt ("Gas mask_Owned"));
		Assert.True (c.BuyMaskHolder.activeSelf);

		// Mask 1 costs 100. Buying with an equal balance takes coins to 0, sets Bandana_Owned to 1
		// and hides the buy holder.
		Click (GameObject.Find ("MaskLeft"));
		Assert.True (c.MaleMasks [1].activeSelf);
		Assert.Equal ("100", c.BuyMaskText.text);
		Click (GameObject.Find ("BuyMask")); // an equal balance buys it
		Assert.Equal ("0", Coins ());
		Assert.Equal (1, (int)ObscuredPrefs.GetInt ("Bandana_Owned"));
		Assert.False (c.BuyMaskHolder.activeSelf);

		Click (GameObject.Find ("MaskLeft")); // "nothing": free
		Assert.True (c.MaleHairObject.activeSelf);
		Assert.False (c.BuyMaskHolder.activeSelf);
		Click (GameObject.Find ("MaskRight")); // back to the owned one
		Assert.True (c.MaleMasks [1].activeSelf);
		Assert.False (c.BuyMaskHolder.activeSelf);
	}

	[Fact]
	public void TheGenderButtonSwitchesTheCharacterAndTheChoiceIsRemembered () {
		CharacterCustomization c = TitleCharacter ();
		// The outfit is saved before the switch. With "1,1,0" the female wears mask 1 (hair
		// hidden), shirt 1 (arms hidden) and no pants (legs shown), so the three numbers are the
		// mask, shirt and pants indices.
		ObscuredPrefs.SetString ("FemaleOutfit", "1,1,0");
		ChangeGender gender = GameObject.Find ("Gender").GetComponent<ChangeGender> ();
		Click (gender.gameObject);
		Assert.Equal ("female", PlayerPrefs.GetString ("CurrentGameGender"));
		Assert.False (gender.MaleCharacterObject.activeSelf);
		Assert.True (gender.FemaleCharacterObject.activeSelf);
		Assert.True (c.FemaleMasks [1].activeSelf);
		Assert.False (c.FemaleHairObject.activeSelf);
		Assert.True (c.FemaleShirts [1].activeSelf);
		Assert.False (c.FemaleArmsObject.activeSelf);
		Assert.True (c.FemaleLegsObject.activeSelf);

		// Next run of the game: the scene starts with the female character, whose clothes the galleries browse.
		Host.Reset ();
		// After Host.Reset the saved gender starts the scene with the female character. PantsRight
		// then moves the female pants to 1 at a price of 30, while the male pants stay off.
		c = TitleCharacter ();
		Assert.NotNull (GameObject.Find ("FemaleCharacter"));
		Assert.Null (GameObject.Find ("MaleCharacter"));
		Click (GameObject.Find ("CustomizeButton"));
		Click (GameObject.Find ("PantsRight"));
		Assert.True (c.FemalePants [1].activeSelf);
		Assert.False (c.FemaleLegsObject.activeSelf);
		Assert.Equal ("30", c.BuyPantsText.text);
		Assert.False (c.MalePants [1].activeSelf);
	}

	[Fact]
	public void TheSecondTapOfTheToggleClosesThePanelAndSavesTheOutfitForTheNextRun () {
		TitleCharacter ();
		GameObject toggle = GameObject.Find ("CustomizeButton"), gender = GameObject.Find ("Gender");
		// ShirtRight moves the male shirt to 1. The second tap closes the panel, shows the gender
		// button, sets the toggle's texture to "shirtIcon" and saves "0,1,0".
		Click (toggle);
		Click (GameObject.Find ("ShirtRight"));
		Click (toggle);
		Assert.False (toggle.GetComponent<CustomizeCharacterToggle> ().ClothingCustomizer.activeSelf);
		Assert.True (gender.activeSelf);
		Assert.Equal ("shirtIcon", toggle.GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("0,1,0", (string)ObscuredPrefs.GetString ("MaleOutfit"));

		// Next run of the game: the character wears the saved shirt, which browsing the masks alone keeps, and the
		// other gender keeps its own outfit.
		ObscuredPrefs.SetString ("FemaleOutfit", "1,0,1");
		// FemaleOutfit is set before the reset so the female character has a saved outfit of her
		// own.
		Host.Reset ();
		CharacterCustomization c = TitleCharacter ();
		// The saved shirt is worn at start, which hides the torso.
		Assert.True (c.MaleShirts [1].activeSelf);
		Assert.False (c.MaleTorsoObject.activeSelf);
		toggle = GameObject.Find ("CustomizeButton");
		Click (toggle);
		// Browsing one mask to the right and closing the panel saves the same "0,1,0" string.
		Click (GameObject.Find ("MaskRight"));
		Click (toggle);
		Assert.Equal ("0,1,0", (string)ObscuredPrefs.GetString ("MaleOutfit"));
		// Switching gender and then opening and closing the customiser leaves the female outfit as
		// saved.
		Click (GameObject.Find ("Gender"));
		Click (toggle);
		Click (toggle);
		Assert.Equal ("1,0,1", (string)ObscuredPrefs.GetString ("FemaleOutfit"));
	}

	[Fact]
	public void TheGenderToggleOfTheNamePanelShowsAndSavesItsChoice () {
		TitleCharacter ();
		// StartButton and then CreateButton open the name panel, which is read three steps later.
		Click (GameObject.Find ("StartButton"));
		Click (GameObject.Find ("CreateButton"));
		Host.Step (3);
		GameObject toggle = GameObject.Find ("GenderToggle");
		// This panel keeps its gender under "CurrentGender", not "CurrentGameGender", and starts
		// as female. One click switches the key, the texture name and the shown figure to male.
		Assert.Equal ("female", PlayerPrefs.GetString ("CurrentGender"));
		Assert.Equal ("female", toggle.GetComponent<GUITexture> ().texture.name);
		Click (toggle);
		Assert.Equal ("male", PlayerPrefs.GetString ("CurrentGender"));
		Assert.Equal ("male", toggle.GetComponent<GUITexture> ().texture.name);
		Assert.NotNull (GameObject.Find ("GenderMale"));
		Assert.Null (GameObject.Find ("GenderFemale"));
	}

	[Fact]
	public void WornClothesAreShownOnThePlayerAndSentToTheOthersInTheRoom () {
		GameObject helmet = null, vest = null, hair = null;
		// The scene holds only MultiplayerMemory, the multiplayer object and a player whose
		// clothing holder has a helmet and a vest switched off and hair switched on. The array
		// order decides which object each worn item shows.
		Host.Build (delegate {
			Make ("MEMORY", typeof (MultiplayerMemory));
			Scenes.Multiplayer ();
			GameObject player = new GameObject ("Player_Ann");
			player.tag = "Player";
			GameObject holder = Under (Under (player, new GameObject ("PlayerVisuals")), Make ("ClothingHolder", typeof (ClothesHolderHandler)));
			helmet = Piece ("Helmet L1", holder, false);
			vest = Piece ("Armor vest L1", holder, false);
			hair = Piece ("Hair", holder, true);
			holder.GetComponent<ClothesHolderHandler> ().clothingObjectArray = new[] { helmet, vest };
			holder.GetComponent<ClothesHolderHandler> ().hairGameObject = hair;
		});
		Host.Step ();
		// Bob is added after Ann joins, so the clothing RPC has someone to go to.
		JoinRoom ();
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		// The inventory holds two entries separated by a comma, and WearItem takes an entry's
		// index.
		MultiplayerMemory.instance.PlayerInventory = "176;1;0,161;1;0";
		// Wearing entry 0 shows the helmet and keeps the hair. The RPC to Bob carries the player
		// object's name and a six-field list with 176 first and zeros elsewhere.
		InventoryItemFunctions.WearItem (0);
		Assert.True (helmet.activeSelf);
		Assert.False (vest.activeSelf);
		Assert.True (hair.activeSelf);
		PhotonHost.SentRpc sent = PhotonHost.SentRpcs.Find (r => r.Method == "SetPlayerClothingItems");
		Assert.Same (bob, sent.To);
		Assert.Equal (new object[] { "Player_Ann", "176;0;0;0;0;0" }, sent.Args);

		// Wearing entry 1 adds the vest, and the latest RPC's list now ends in 161 with 176 still
		// first.
		InventoryItemFunctions.WearItem (1);
		Assert.True (helmet.activeSelf);
		Assert.True (vest.activeSelf);
		sent = PhotonHost.SentRpcs.FindLast (r => r.Method == "SetPlayerClothingItems");
		Assert.Equal (new object[] { "Player_Ann", "176;0;0;0;0;161" }, sent.Args);
	}

	[Fact]
	public void AMatchStartPutsTheSavedOutfitOnThePlayerAndSendsItToTheOthersOnly () {
		PlayerPrefs.SetString ("CurrentGameGender", "female");
		// A saved outfit of "1,1,1" puts mask, shirt and pants 1 on the female at match start.
		ObscuredPrefs.SetString ("FemaleOutfit", "1,1,1");
		CosmeticsHolder cosmetics = null;
		Host.RegisterScene ("Game", 3, delegate {
			Scenes.Multiplayer ();
			GameObject player = new GameObject ("Player_Ann");
			player.tag = "Player";
			cosmetics = Under (player, Make ("Cosmetics", typeof (CosmeticsHolder))).GetComponent<CosmeticsHolder> ();
			// Slot 0 of each gallery is "nothing worn".
			cosmetics.MasksObjects = new[] { null, Piece ("Veil", player, false) };
			cosmetics.ShirtsObjects = new[] { null, Piece ("Blouse", player, false) };
			cosmetics.PantsObjects = new[] { null, Piece ("Skirt", player, false) };
			cosmetics.MaleMasksHideHair = new[] { false, false };
			// Only the female mask 1 hides the hair, so the veil hides it here.
			cosmetics.FemaleMasksHideHair = new[] { false, true };
			cosmetics.HairObject = Piece ("Hair", player, true);
			cosmetics.BodyObject = Piece ("Chest", player, true);
			cosmetics.ArmsObject = Piece ("Arms", player, true);
			cosmetics.LegsObject = Piece ("Legs", player, true);
		});
		JoinRoom ();
		PhotonPlayer bob = PhotonHost.AddRemotePlayer ("Bob");
		// Loading the scene applies the outfit: veil, blouse and skirt on; hair, arms and legs
		// off.
		Load ("Game");
		Assert.True (cosmetics.MasksObjects [1].activeSelf);
		Assert.False (cosmetics.HairObject.activeSelf);
		Assert.True (cosmetics.ShirtsObjects [1].activeSelf);
		Assert.False (cosmetics.ArmsObject.activeSelf);
		Assert.True (cosmetics.PantsObjects [1].activeSelf);
		Assert.False (cosmetics.LegsObject.activeSelf);
		// Exactly one SetPlayerCosmetics RPC goes out, to Bob only. It names "Player1" rather than
		// the object's name, followed by the gender and the outfit.
		PhotonHost.SentRpc sent = Assert.Single (PhotonHost.SentRpcs, r => r.Method == "SetPlayerCosmetics");
		Assert.Same (bob, sent.To);
		Assert.Equal (new object[] { "Player1", "female", "1,1,1" }, sent.Args);
	}
}
