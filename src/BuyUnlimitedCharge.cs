/*
 * Shows the unlimited-charge price held by the PURCHASES Purchaser, read without calling GetPrices
 * first, and asks it to buy unlimited charge when pressed.
 */
using UnityEngine;

public class BuyUnlimitedCharge : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		string theText = GameObject.Find ("PURCHASES").GetComponent<Purchaser> ().unlimitedChargePrice;
		GameObject.Find ("BuyUnlimitedText").GetComponent<GUIText> ().text = theText;
	}
	
	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		GameObject.Find ("PURCHASES").GetComponent<Purchaser> ().BuyUnlimitedCharge ();
	}
}
