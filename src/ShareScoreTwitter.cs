/*
 * Opens a prefilled tweet announcing the player's finishing place, written as an ordinal.
 */
using UnityEngine;

public class ShareScoreTwitter : MonoBehaviour {
	
	void ButtonAction(){
		
		Action();
		
	}

	private void Action(){
		
		// The ordinal comes from the room's PlayersLeftCount: 1 gives "1st", 4 gives "4th", 11 "11th", 21 "21st".
		int placeDigit = (int)PhotonNetwork.room.customProperties["PlayersLeftCount"];
		
		// placeDigit comes from an unboxing cast, so the room property must hold an int.
		string placeDigitText = placeDigit.ToString();
		
		// The % 100 checks send 11, 12 and 13, and also 111 to 113, to "th": 22 gives "22nd" but
		// 112 gives "112th".
		if(placeDigit % 10 == 1 && placeDigit % 100 != 11) placeDigitText += "st";
		else if(placeDigit % 10 == 2 && placeDigit % 100 != 12) placeDigitText += "nd";
		else if(placeDigit % 10 == 3 && placeDigit % 100 != 13) placeDigitText += "rd";
		else placeDigitText += "th";

		Application.OpenURL("https://twitter.com/intent/tweet?text=I%20just%20came%20"+placeDigitText+"%20on%20Thrive%20island%20multiplayer!%20%20Play%20with%20me%3A%20%20https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.ThriveIslandOnline");
	}
}
