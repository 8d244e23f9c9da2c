/*
 * Sets up cave fog, darkness, the camera light and the radiation flag when started. Then, every 9
 * seconds, it adds −1 to the player's radiation and, once that is below 1, takes 10 health.
 */
using UnityEngine;

public class CaveRadiation : MonoBehaviour {

    public float nextRadiationTick;
    bool playerDied;
    public AudioClip RadiationSound;
    public Color RadFogColor;
    public GameObject CamLight;

	// Use this for initialization
	void Start () {
        GameObject.Find("_PlayerManager").GetComponent<Player>().IsInRadiation = true;
        nextRadiationTick = Time.time + 9.0f;
        RenderSettings.fogColor = RadFogColor;
        RenderSettings.fogStartDistance = 0;
        RenderSettings.fogEndDistance = 2000f;
        RenderSettings.ambientLight = Color.black;
        GameObject.Find("EffectsSoundManager").GetComponent<AmbienceSoundManager>().SetCaveStatus(true);
        CamLight.SetActive(true);
	}
	
	void FixedUpdate () {

        // Once a health call returns below 0, the ticks stop for good for this instance.
        if (Time.time > nextRadiationTick && playerDied == false)
        {
            nextRadiationTick = Time.time + 9.0f;
            PlayerFunctions.AddPlayerRadiation(-1);
            if (PlayerFunctions.GetPlayerRadiation() < 1)
            {
                if(PlayerFunctions.AddPlayerHealth(-10, "radiation") < 0){
                    playerDied = true;
                }
            }
        }
	}
}
