/*
 * Builds the end-of-match summary for a player who died. Awake freezes input, starts the body's
 * death animation, turns off the player manager and reports the death to GameNetworking. It then
 * reads the player's and the room's Photon custom properties to fill the place, kills, time and
 * killer texts, and to award coins. Start hides the spectate option when only one player is alive
 * and asks the ad object for an interstitial. StartSpectatorMode, reached from the spectate
 * button, swaps this window for the spectator object.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class DeathWindowPrefab : MonoBehaviour
{

	/// <summary>
	/// Deactivated in Start when GameNetworking reports exactly one player alive.
	/// </summary>
	public GameObject SpectateButton;
	public GameObject LeaveButton;

    // Use this for initialization
    void Awake()
    {
        GameController.instance.pausedInput = true;
        GameController.instance.PlayerDead = true;

		// start making body go to the sides then fall
		GameObject.FindWithTag("Player").GetComponent<PlayerDeath>().DoDeath();

		// disable player manager
		GameObject.Find("_PlayerManager").SetActive(false);

        GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().MyPlayerDied();
		float gameTimeStart = GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().TimeGameStarted;

        Hashtable playerProps = PhotonNetwork.player.customProperties;
        int kills = (int)playerProps["PlayerKills"];
        int doneDamage = (int)playerProps["DamageDealt"];
        float timeDiff = Time.time - gameTimeStart;
        int timeDiffInteger = (int)timeDiff;

		// Place is the number of players still left plus one, so dying with 3 players left gives
		// 4th.
		int place = (int)PhotonNetwork.room.customProperties["PlayersLeftCount"] + 1;

		int playersStart = (int)PhotonNetwork.room.customProperties["PlayersStartCount"];

		string placeText = place.ToString();

		// English ordinal suffix: the % 100 tests keep 11, 12 and 13 on "th", so 1 gives 1st, 22
		// gives 22nd, 13 gives 13th and 111 gives 111th.
		if (place % 10 == 1 && place % 100 != 11)
		{
			placeText = placeText + "st";
		}
		else if (place % 10 == 2 && place % 100 != 12)
		{
			placeText = placeText + "nd";
		}
		else if (place % 10 == 3 && place % 100 != 13)
		{
			placeText = placeText + "rd";
		}
		else
		{
			placeText = placeText + "th";
		}

		if (place == 0)
		{
			place = 1;
		}

		// set custom properties to dead
        Hashtable propertiesToSet = new Hashtable();
        propertiesToSet.Add("IsAlive", false);
        // Only IsAlive is sent, so the other properties the player already holds are kept.
        PhotonNetwork.player.SetCustomProperties(propertiesToSet, null, false);

		// update UI and stuff
		GameObject.Find("PositionKilledText").GetComponent<GUIText>().text = "You came " + placeText + " out of " + playersStart.ToString() + ".";
        GameObject.Find("KilledPlayersText").GetComponent<GUIText>().text = "You killed " + kills.ToString() + " players, dealing " + doneDamage.ToString() + " damage.";
        GameObject.Find("SurvivedTimeText").GetComponent<GUIText>().text = "You survived " + TimeFunctions.GetMinsAndSecsFromSecs(timeDiffInteger) + ".";
        // KilledBy starts as "Nature" when GenderSelectPanelPrefab sets the first properties, so a
        // death with no killer still prints a name.
        GameObject.Find("KilledByText").GetComponent<GUIText>().text = "You were killed by " + PhotonNetwork.player.customProperties["KilledBy"].ToString() + "!";

		// With 2 kills: 125 + 2 * 175 = 475 coins.
		int earnedCoins = 125 + (kills * 175); // start with 125, 175 for each kill
        int totalCoins = ObscuredPrefs.GetInt("GameCoins") + earnedCoins;
        ObscuredPrefs.SetInt("GameCoins", totalCoins);
		// LastGameCoins holds only this match's reward, while GameCoins keeps the running total.
		ObscuredPrefs.SetInt("LastGameCoins", earnedCoins);
        
		GameObject.Find("EarnedCoinsText").GetComponent<GUIText>().text = "You got " + earnedCoins.ToString() + " coins!";

        PlayerPrefs.SetInt("GameWasPlayed", 1);
    }

	void Start()
	{
		if (GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().GetPlayersAliveCount() == 1)
		{
			this.SpectateButton.SetActive(false);
			if (GameObject.Find("PlayersLeftText") != null) GameObject.Find("PlayersLeftText").SetActive(false);
		}

		GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().INPLAY_OBJECT.SetActive(false);

		GameObject.Find("ADS").GetComponent<FullscreenAd>().RequestShowInterstitial();
	}

	public void StartSpectatorMode()
	{
		GameObject.Find("MULTIPLAYER").GetComponent<GameNetworking>().SPECTATOR_OBJECT.SetActive(true);
		// The window is found by its DeathWindow tag, which is also how StartSpectatingButton
		// reaches this method.
		GameObject.FindWithTag("DeathWindow").SetActive(false);
		ChatFunctions.AddChatMessageToServer(PhotonNetwork.player.NickName + " started spectating.");
	}
}
