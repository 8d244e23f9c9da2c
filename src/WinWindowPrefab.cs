/*
 * Builds the winner's end-of-match summary on Awake. It freezes input, reads kills and damage from
 * the player's Photon properties and the start count from the room, fills the place, kills and
 * survival time texts, awards coins and requests an interstitial ad. Start then hides the players
 * left text and the in-play object. Unlike the death window, the place is always 1st and no death
 * or property change is sent.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class WinWindowPrefab : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        GameController.instance.pausedInput = true;
        GameController.instance.PlayerDead = true;

        float gameTimeStart = GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().TimeGameStarted;

        Hashtable playerProps = PhotonNetwork.player.customProperties;
        int kills = (int)playerProps["PlayerKills"];
        int doneDamage = (int)playerProps["DamageDealt"];
        float timeDiff = Time.time - gameTimeStart;
        // Seconds are truncated, not rounded, so 125.9 seconds becomes 125 before formatting.
        int timeDiffInteger = (int)timeDiff;

		int playersStart = (int)PhotonNetwork.room.CustomProperties["PlayersStartCount"];

		GameObject.Find("PositionKilledText").GetComponent<GUIText>().text = "You came 1st out of " + playersStart.ToString() + "!";
        GameObject.Find("KilledPlayersText").GetComponent<GUIText>().text = "You killed " + kills.ToString() + " players, dealing " + doneDamage.ToString() + " damage.";
        GameObject.Find("SurvivedTimeText").GetComponent<GUIText>().text = "You survived " + TimeFunctions.GetMinsAndSecsFromSecs(timeDiffInteger) + ".";
        
		PlayerPrefs.SetInt("GameWasPlayed", 1);

		// A win pays 500 base instead of 125: with 3 kills, 500 + 3 * 175 = 1025.
		int earnedCoins = 500 + (kills * 175); // start with 500, 175 for each kill
		int totalCoins = ObscuredPrefs.GetInt("GameCoins") + earnedCoins;
		ObscuredPrefs.SetInt("GameCoins", totalCoins);
		ObscuredPrefs.SetInt("LastGameCoins", earnedCoins);

		GameObject.Find("EarnedCoinsText").GetComponent<GUIText>().text = "You got " + earnedCoins.ToString() + " coins!";

		GameObject.Find("ADS").GetComponent<FullscreenAd>().RequestShowInterstitial();
	}

	void Start()
	{
		if (GameObject.Find("PlayersLeftText") != null)
		{
			GameObject.Find("PlayersLeftText").SetActive(false);
		}
		GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().INPLAY_OBJECT.SetActive(false);
	}
}
