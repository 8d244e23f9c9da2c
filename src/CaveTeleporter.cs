/*
 * Moves the player between world and cave when a Player-tagged collider enters this trigger,
 * offline only. Entering hides WorldParent, shows CaveParent, sets the cave and radiation flags,
 * restarts the radiation tick, and applies CaveRadiation's fog and black ambient light. Exiting
 * reverses these with fixed world fog. The cave flag is saved to PlayerPrefsX so that Start can
 * restore it. Each instance ignores triggers for 10 seconds after it teleports or refuses.
 */
using UnityEngine;

public class CaveTeleporter : MonoBehaviour {
    
    public Vector3 TeleportToLocation;

    public bool TeleportingToCave = true;
    /// <summary>
    /// Added to the orbit camera's yaw on teleport, so the view turns along with the move.
    /// </summary>
    public float YawDifference;
    public Color NormalFogColor;
    bool isPlayingOnline;
    float nextTeleportTime;

    public GameObject WorldParent;
    public GameObject CaveParent;

    bool isInCave;
    // The world's ambient light, kept from the way in for the way out.
    static Color worldAmbientLight;

    // Use this for initialization
    void Start () {
        isPlayingOnline = GameObject.Find("MEMORY").GetComponent<MultiplayerMemory>().PlayingOnline;
      

        if (PlayerPrefsX.GetBool("IsInCave"))
        {
            isInCave = true;
        }
    }
	
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {

            // The cooldown is per instance, so a different teleporter can still fire.
            if (Time.time < nextTeleportTime) {
                
                return;
            }

            if (!isPlayingOnline)
            {
                GameObject.FindWithTag("Player").transform.position = TeleportToLocation;

                //pivot camera
                OrbitCamera camOrbit = GameObject.Find("Main Camera").GetComponent<OrbitCamera>();
                // Pitch and distance are passed back unchanged; only the yaw shifts.
                camOrbit.SetValues(camOrbit.GetPitch(), camOrbit.GetYaw() + YawDifference, camOrbit.GetDistance());
               
                if (TeleportingToCave)
                {
                    ChatFunctions.AddChatMessage("game", "Entering cave.");
                    isInCave = true;

                    CaveParent.SetActive(true);
                    WorldParent.SetActive(false);

                    GameObject.Find("MEMORY").GetComponent<MultiplayerMemory>().IsInCave = true;
                    GameObject.Find("_PlayerManager").GetComponent<Player>().IsInRadiation = true;
                    // Restarts the radiation tick so that the first 9-second interval counts from
                    // arrival.
                    GameObject.Find("CAVE RADIATION").GetComponent<CaveRadiation>().nextRadiationTick = Time.time + 9.0f;
                    GameObject.Find("CAVE RADIATION").GetComponent<CaveRadiation>().CamLight.SetActive(true);
                    GameObject.Find("EffectsSoundManager").GetComponent<AmbienceSoundManager>().SetCaveStatus(true);

                    RenderSettings.fogColor = GameObject.Find("CAVE RADIATION").GetComponent<CaveRadiation>().RadFogColor;
                    RenderSettings.fogStartDistance = 0;
                    RenderSettings.fogEndDistance = 2000f;
                    // Saved before being overwritten, so the exit can restore it.
                    worldAmbientLight = RenderSettings.ambientLight;
                    RenderSettings.ambientLight = Color.black;
                }
                else
                {
                    ChatFunctions.AddChatMessage("game", "Exiting cave.");

                    isInCave = false;

                    GameObject.Find("CAVE RADIATION").GetComponent<CaveRadiation>().CamLight.SetActive(false);
                    GameObject.Find("EffectsSoundManager").GetComponent<AmbienceSoundManager>().SetCaveStatus(false);

                    WorldParent.SetActive(true);
                    CaveParent.SetActive(false);

                    GameObject.Find("MEMORY").GetComponent<MultiplayerMemory>().IsInCave = false;
                    GameObject.Find("_PlayerManager").GetComponent<Player>().IsInRadiation = false;

                    RenderSettings.fogColor = NormalFogColor;
                    // World fog returns to fixed 100–500 distances rather than saved ones.
                    RenderSettings.fogStartDistance = 100f;
                    RenderSettings.fogEndDistance = 500f;
                    RenderSettings.ambientLight = worldAmbientLight;
                }

                // Saved after each teleport, so the next Start sees the latest side.
                PlayerPrefsX.SetBool("IsInCave", isInCave);
            }
            else
            {
               ChatFunctions.AddChatMessage("game", "You can't enter this cave during last man standing mode.");
             
            }

            // Also applies after the online refusal, so the message is not repeated within 10
            // seconds.
            nextTeleportTime = Time.time + 10.0f;
        }
    }

}
