using UnityEngine;

/// <summary>
/// On "EffectsSoundManager": loops the world's ambience, or the cave's while the player is in the
/// cave (SetCaveStatus from CaveRadiation and CaveTeleporter), on this object's AudioSource.
/// </summary>
public class AmbienceSoundManager : MonoBehaviour {

	public AudioClip WorldAmbienceSound;
	public AudioClip CaveAmbienceSound;

	public bool IsInCave = false;

	AudioSource ambienceSource;
	bool caveStatusSet = false;

	void Start() {
		// CaveRadiation may have set the cave already.
		if (!caveStatusSet) {
			SetCaveStatus(IsInCave);
		}
	}

	public void SetCaveStatus(bool _isInCave) {
		IsInCave = _isInCave;
		caveStatusSet = true;

		if (ambienceSource == null) {
			ambienceSource = GetComponent<AudioSource>();
		}
		if (ambienceSource == null) {
			return;
		}

		AudioClip _clip = IsInCave ? CaveAmbienceSound : WorldAmbienceSound;
		if (ambienceSource.clip == _clip && ambienceSource.isPlaying) {
			return;
		}
		ambienceSource.clip = _clip;
		ambienceSource.loop = true;
		ambienceSource.Play();
	}
}
