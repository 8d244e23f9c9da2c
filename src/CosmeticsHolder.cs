/*
 * Turns on mask, shirt and pants objects for a character from a comma-separated outfit string and
 * swaps out the bare body parts they cover. The gender decides which body parts are swapped: male
 * uses one chest object, female uses separate arms and legs. Hair visibility comes from a
 * per-gender table indexed by mask ID. When isMine is true, the same gender and outfit string are
 * sent to the other players.
 */
using UnityEngine;

public class CosmeticsHolder : MonoBehaviour {

	//arrays of masks for both teams:
	public GameObject[] MasksObjects;
	public GameObject[] ShirtsObjects;
	public GameObject[] PantsObjects;

	//male and female bools for checking if this mask hides hair
	public bool[] MaleMasksHideHair;
	/// <summary>
	/// Indexed by mask ID, so both tables need an entry for every mask index in use.
	/// </summary>
	public bool[] FemaleMasksHideHair;

	//our hair GO to enable or disable:
	public GameObject HairObject;

	//body objects to turn off when clothing is worn:
	public GameObject BodyObject;//male chest
	public GameObject ArmsObject;//female arms
	public GameObject LegsObject;//female legs

    //called externally to set the cosmetics for the char:
	public void DoVisualClothing(string gender, string outfitString, bool isMine = true)
	{

		//male has shirt and pant combined, female has it separated, so different code:
		//get ids from outfit string:
		if (gender == "male")
		{
			
			//OUTFIT STRING CHARACTERS:
			//[0] = MASK
			//[1] = SHIRT
			//[2] = PANTS
			
			string[] _outfitIds = outfitString.Split(',');
			
			//get ids:
			
			int _maskId = int.Parse(_outfitIds[0]);
			// An outfit string such as "2,0,1" selects mask 2, shirt 0 and pants 1; each part is
			// parsed with int.Parse and used directly as an array index.
			int _shirtId = int.Parse(_outfitIds[1]);
			int _pantsId = int.Parse(_outfitIds[2]);
			
			//do masks:
			if (MasksObjects[_maskId] != null)
			{
				// A null entry means no visual for that ID. Objects are only switched on; nothing
				// shown by an earlier call is switched off here.
				MasksObjects[_maskId].SetActive(true);
			}
			
			//if this mask hides the hair:
			if (MaleMasksHideHair[_maskId])
			{
				//hide hair:
				HairObject.SetActive(false);
			}else{
				//show hair:
				HairObject.SetActive(true);
			}
			
			
			//do shirt:
			if (ShirtsObjects[_shirtId] != null)
			{
				//hide default body:
				BodyObject.SetActive(false);
				//turn on shirt:
				ShirtsObjects[_shirtId].SetActive(true);
			}else{
				//show default body:
				BodyObject.SetActive(true);
			}
			
			//do pants:
			if (PantsObjects[_pantsId] != null)
			{
				// Male pants hide no body part; only the shirt replaces BodyObject.
				PantsObjects[_pantsId].SetActive(true);
			}
			
		}else if (gender == "female")
		{
			
			//OUTFIT STRING CHARACTERS:
			//[0] = MASK
			//[1] = SHIRT
			//[2] = PANTS
			
			string[] _outfitIds = outfitString.Split(',');
			
			//get ids:
			
			int _maskId = int.Parse(_outfitIds[0]);
			int _shirtId = int.Parse(_outfitIds[1]);
			int _pantsId = int.Parse(_outfitIds[2]);
			
			//do masks:
			if (MasksObjects[_maskId] != null)
			{
				MasksObjects[_maskId].SetActive(true);
			}
			
			//if this mask hides the hair:
			if (FemaleMasksHideHair[_maskId])
			{
				//hide hair:
				HairObject.SetActive(false);
			}else{
				//show hair:
				HairObject.SetActive(true);
			}
			
			
			//do shirt:
			if (ShirtsObjects[_shirtId] != null)
			{
				//hide default body:
				ArmsObject.SetActive(false);
				//turn on shirt:
				ShirtsObjects[_shirtId].SetActive(true);
			}else{
				//show default body:
				ArmsObject.SetActive(true);
				
			}
			
			//do pants:
			if (PantsObjects[_pantsId] != null)
			{
				// Female pants replace LegsObject, just as the female shirt replaces ArmsObject.
				LegsObject.SetActive(false);
				PantsObjects[_pantsId].SetActive(true);
			}else{
				LegsObject.SetActive(true);
			}
			
		}

		//tell other players, but just once (remote players receive it in another way):
		//use rpc to set remote players on this client:
		if (isMine)
		{
			//send my name to other players:
			string _myName = GameObject.FindWithTag("Player").transform.name;
			
			// Goes to PhotonTargets.Others only. Calling with isMine false applies an outfit
			// without sending it again.
			GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().SetPlayerClothing(PhotonTargets.Others, _myName, gender, outfitString);
		}
		            
	}

}
