/*
 * Waits two seconds after Start, then loads the Titlescreen scene.
 */
using UnityEngine;

public class PlayStoreSceneLoad : MonoBehaviour 
{
	private float timeToLoad;
	
	private bool isLoading = false;
	
	void Start()
	{
		timeToLoad = Time.time + 2f;
	}
	
	void Update()
	{
		if(timeToLoad < Time.time && !isLoading)
		{
			// Set before loading so later frames don't start the load again.
			isLoading = true;
			Application.LoadLevel("Titlescreen");
		}
	}
}
