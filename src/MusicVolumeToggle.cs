using UnityEngine;

public class MusicVolumeToggle : MonoBehaviour {

	public Texture2D Speaker;
	public Texture2D mutedSpeaker;
	
	private GUITexture thisTexture;

	private AudioSource musicSource;
	
	void Awake()
	{
		thisTexture = GetComponent<GUITexture>();	
		
		// Needs an active ThemeMusic object with an AudioSource at Awake.
		musicSource = GameObject.Find("ThemeMusic").GetComponent<AudioSource>();

		//Update set volume bool for music
		
		//Set this texture as the correct Speaker icon
		
		//If the bool hint is 0
		if(PlayerPrefs.GetInt("MusicVolume") == 0)
		{
			//Show the cone emanating sound waves
			thisTexture.texture = Speaker;
			// An unset key reads 0, so music starts on at 0.3; any non-zero value mutes.
			musicSource.volume = 0.3f;
		}else
		{
			//Show the muted cone
			thisTexture.texture = mutedSpeaker;						
			
			musicSource.volume = 0f;
		}
	}
	
	/// <summary>
	/// Writes only 0 (on) or -1 (muted).
	/// </summary>
	void ButtonAction()
	{
		//If the bool hint is 0
		if(PlayerPrefs.GetInt("MusicVolume") == 0)
		{
			//Set bool to -1
			PlayerPrefs.SetInt("MusicVolume", -1);	
			thisTexture.texture = mutedSpeaker;
			
			musicSource.volume = 0f;
		}else
		//If the bool hint is NOT 0, it could be -1...
		{
			//Set bool to 0
			PlayerPrefs.SetInt("MusicVolume", 0);				
			thisTexture.texture = Speaker;						
			
			musicSource.volume = 0.3f;
		}
	}
}
