/*
 * Shows Unity Ads videos. ShowRewardAd plays the rewarded placement and credits coins when the
 * video finishes. ShowVideoAd initializes the SDK when needed and shows a placement only if it is
 * ready. When no callback is given, the default handler only resets the time scale to 1.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardAds : MonoBehaviour
{

	string gameID = "YOUR_UNITY_ADS_GAME_ID";

	public void ShowRewardAd ()
	{
		ShowVideoAd (CoinRewardCallBack, "rewardedVideo");
	}

	public void ShowVideoAd (Action<ShowResult> adCallBackAction = null, string zone = "")
	{
		// An empty zone becomes null, which the Advertisement API treats as the default placement.
		if (string.IsNullOrEmpty (zone))
			zone = null;

		ShowOptions options = new ShowOptions ();

		if (adCallBackAction == null)
			options.resultCallback = DefaultAdCallBackHandler;
		else
			options.resultCallback = adCallBackAction;

		if (!Advertisement.isInitialized)
			Advertisement.Initialize (gameID, true);

		// If the placement is not ready, the request is dropped and no callback runs at all.
		if (Advertisement.IsReady (zone)) {
			Advertisement.Show (zone, options);
		} else {
		}
	}

	void DefaultAdCallBackHandler (ShowResult result)
	{

		switch (result) {
		case ShowResult.Failed:
			Time.timeScale = 1;
			break;
		case ShowResult.Skipped:
			Time.timeScale = 1;
			break;
		case ShowResult.Finished:
			Time.timeScale = 1;
			break;

		}
	}

	IEnumerator WaitForAdEditor ()
	{
		// Pauses time and audio, then waits one frame so the ad can begin before the loop polls
		// isShowing.
		float currentTimescale = Time.timeScale;
		Time.timeScale = 0f;
		AudioListener.pause = true;
		
		yield return null;
		
		while (Advertisement.isShowing)
			yield return null;
		
		AudioListener.pause = false;
		// A saved time scale of 0 would leave the game frozen, so 1 is used in its place.
		if (currentTimescale > 0f) {
			Time.timeScale = currentTimescale;
		} else {
			Time.timeScale = 1;
		}
	}

	// When the video finishes, this is called to determine what to do next.
	void CoinRewardCallBack (ShowResult showResult)
	{
		switch (showResult) {
		case ShowResult.Finished:
			if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("IsDoubleCoins")) {
				// Doubling adds LastGameCoins to GameCoins a second time: 1,500 held plus 120 from
				// the last game gives 1,620. The flag is then cleared so the bonus pays only once.
				int newTotalCoins = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("GameCoins") + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("LastGameCoins");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("GameCoins", newTotalCoins);
				
				UIFunctions.DoStatusBarWarning ("You have been rewarded an extra " + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("LastGameCoins").ToString () + " coins!");
				
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("IsDoubleCoins", false);
			} else {
				// With no double pending, a finished video grants a flat 200 coins through the
				// CoinsManager on the Coins object.
				UIFunctions.DoStatusBarWarning ("You have been rewarded 200 coins.");
				GameObject.Find ("Coins").GetComponent<CoinsManager> ().AddRemoveCoins (200);
			}
			break;
		// A skipped or failed video grants nothing.
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
		
	}
}
