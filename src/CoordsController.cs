using UnityEngine;
using UnityEngine.UI;

public class CoordsController : MonoBehaviour {
	
	Transform playerTrans;
	
	Text coordText;
	
	// Use this for initialization
	void Start () {
		
		coordText = GetComponent<Text>();
        
        // Needs a Player-tagged object already present at Start.
        playerTrans = GameObject.FindWithTag("Player").transform;
    }
    
    // Update is called once per frame
    void FixedUpdate () {
		
		//Generate new value for the X and Z coords.
		//Do this by getting the position of the Player, and convert these to an int.
		//Also minus 1024, which is to convert 0 as the original GPS zero position (0,0)
		int xCoord = (int)playerTrans.position.x - 1024;
		// The cast truncates toward zero before the offset, e.g. z 1030.7 shows 6.
		int zCoord = (int)playerTrans.position.z - 1024;

		//Display these on the players radar HUD
		coordText.text = xCoord.ToString() + "," + zCoord.ToString();
	}
}
