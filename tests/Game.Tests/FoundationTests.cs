using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class FoundationTests : GameTest {

	[Fact]
	public void ClientMemoryKeepsValuesAndWritesThemWhenItSyncs () {
		Host.Build (delegate { Make ("ClientMemory", typeof (ClientMemory)); });
		ClientMemory.Set ("PlayerName", "Ann");
		ClientMemory.Set ("Kills", 3);
		Host.Step ();
		Assert.Equal ("Ann", ClientMemory.GetString ("PlayerName"));
		Assert.False (PlayerPrefs.HasKey ("PlayerName"));
		Host.Wait (10.1f);
		Assert.Equal ("Ann", PlayerPrefs.GetString ("PlayerName"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Kills"));
	}

	[Fact]
	public void CoinsManagerAddsAndRemovesCoinsAndShowsTheGroupedTotal () {
		CoinsManager coins = null;
		Host.Build (delegate {
			coins = Make ("Coins", typeof (CoinsManager)).GetComponent<CoinsManager> ();
			coins.coinsLeftText = Text ("CoinsText");
		});
		Host.Step ();
		Assert.Equal ("0", coins.coinsLeftText.text);
		coins.AddRemoveCoins (1234567);
		Assert.Equal ("1,234,567", coins.coinsLeftText.text);
		coins.AddRemoveCoins (-1234000);
		Assert.Equal ("567", coins.coinsLeftText.text);
		Assert.Equal (567, (int)ObscuredPrefs.GetInt ("GameCoins"));
	}

	[Fact]
	public void AButtonEffectClickReachesTheButtonActionAfterItsDelay () {
		GameObject button = null;
		Host.Build (delegate { button = Button ("RateButton", 0.5f, 0.5f, typeof (ButtonEffect), typeof (RateButton)); });
		Host.Step ();
		Host.Click (button.GetComponent<GUITexture> ());
		Assert.Empty (Host.OpenedUrls);
		Host.Wait (0.3f);
		Assert.Single (Host.OpenedUrls);
		Assert.StartsWith ("market://details?id=", Host.OpenedUrls [0]);
	}

	[Fact]
	public void AClickOutsideTheButtonDoesNothing () {
		GameObject button = null;
		Host.Build (delegate { button = Button ("RateButton", 0.5f, 0.5f, typeof (ButtonEffect), typeof (RateButton)); });
		Host.Step ();
		Host.MouseDown (new Vector2 (700, 360));
		Host.Step ();
		Host.MouseUp ();
		Host.Wait (0.5f);
		Assert.Empty (Host.OpenedUrls);
	}
}
