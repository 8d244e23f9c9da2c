/*
 * Cycles the main camera's orbit target through objects tagged "OtherPlayer", shows the watched
 * player's Photon nickname and requests an interstitial ad on each switch. The player list is
 * fetched fresh on every call, so an index can point at a different player after others join or
 * leave.
 */
using UnityEngine;

public class SpectatorController : MonoBehaviour {

    public int currentIndexWatching;
    
    // Use this for initialization
    void Start ()
    {
        currentIndexWatching = 0;
        SpectatePlayer();
    }

    public void SpectatePlayer()
    { 
        GameObject[] players = GameObject.FindGameObjectsWithTag("OtherPlayer");

        if (players.Length == 0)
        {
            return;
        }

        // An index left out of range by players leaving resets to the first player.
        if (currentIndexWatching < 0 || currentIndexWatching >= players.Length)
        {
            currentIndexWatching = 0;
        }

        Camera.main.GetComponent<OrbitCamera>().SetTarget(players[currentIndexWatching].transform);

        GameObject.Find("SpectatingWhoText").GetComponent<GUIText>().text = players[currentIndexWatching].GetComponent<PhotonView>().owner.NickName;

        GameObject.Find("ADS").GetComponent<FullscreenAd>().RequestShowInterstitial();


    }

    public void SpectatorNextPlayer()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("OtherPlayer");


        currentIndexWatching++;

        if (currentIndexWatching > players.Length - 1)
        {
            currentIndexWatching = 0;
        }


        SpectatePlayer();

    }

    public void SpectatorPreviousPlayer()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("OtherPlayer");


        currentIndexWatching--;

        // With no players this leaves -1; SpectatePlayer then returns early, and the range check
        // resets the index once players exist.
        if (currentIndexWatching < 0)
        {
            currentIndexWatching = players.Length - 1;
        }

        SpectatePlayer();

    }

}
