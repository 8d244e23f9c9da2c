/*
 * Fills a results table from the LmsStats object named LMS_STATS, placing each player in the cell
 * for their rank. Player i's name, kills and damage are read from index i of the parallel lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class LmsStatsController : MonoBehaviour 
{
	LmsStats statsManager;
	
	public List<GameObject> PlayerCells = new List<GameObject>();

	void Start()
	{
		statsManager = GameObject.Find("LMS_STATS").GetComponent<LmsStats>();
		
		RefreshStats();
	}
	
	private void RefreshStats()
	{
		int playerCount = statsManager.PlayerIds.Count;
		
		// Activates the first playerCount cells.
		for(int i = 0; i < playerCount; i++)
		{
			PlayerCells[i].SetActive(true);
		}	
		
		for(int i = 0; i < playerCount; i++)
		{
			int playerRank = statsManager.PlayerKilledRank[i];

			// Rank -1 uses the first cell; otherwise rank 3 uses cell index 2.
			if(playerRank == -1)
			{
				playerRank = 1;
			}

			PlayerCells[playerRank-1].SetActive(true);
			
			PlayerCells[playerRank-1].transform.FindChild("PlayerNameText").GetComponent<GUIText>().text = statsManager.PlayerNames[i];
			PlayerCells[playerRank-1].transform.FindChild("PlayerKillsText").GetComponent<GUIText>().text = statsManager.PlayerKills[i].ToString();
			PlayerCells[playerRank-1].transform.FindChild("PlayerDamageText").GetComponent<GUIText>().text = statsManager.PlayerDamageDealt[i].ToString();

			Destroy(GameObject.Find("LMS_STATS").gameObject);
		}
	}
}
