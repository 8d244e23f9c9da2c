/*
 * When pressed, first stores IsDoubleCoins as true in ObscuredPrefs if isDoubleCoins is set, then
 * asks the ADS object's RewardAds to show a reward ad.
 */
using UnityEngine;

public class WatchAdCoinReward : MonoBehaviour
{
	public bool isDoubleCoins = false;

	// Use this for initialization
	void Start ()
	{
	}
	
	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		if (this.isDoubleCoins) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("IsDoubleCoins", true);
		}
		GameObject.Find ("ADS").GetComponent<RewardAds> ().ShowRewardAd ();
	}
}
