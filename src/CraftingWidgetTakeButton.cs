/*
 * Passes its button action to TryTake on the GameCrafting object's widget; Start caches its own
 * transform.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingWidgetTakeButton : MonoBehaviour
{	
	private Transform myTransform;



	private void Start ()
	{

		myTransform = this.transform;

	}
	
	
	private void ButtonAction ()
	{
		
		GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().TryTake();

	}
}
