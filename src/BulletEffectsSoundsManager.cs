using UnityEngine;

/// <summary>
/// Gun shot sounds and bullet impact effects. DoParticleEffects shows the effect for what a shot
/// hit and returns its number, which RpcHandler sends to the other players so they show the same
/// one (ShowParticleEffect) and hear the shot (PlayOtherPlayerShotSound).
/// Effect numbers, indexes into ImpactEffectPrefabs: 0 nothing hit, 1 blood, 2 wood, 3 stone,
/// 4 water, 5 ground (anything else).
/// </summary>
public class BulletEffectsSoundsManager : MonoBehaviour {

	public static BulletEffectsSoundsManager instance;

	const int NoEffect = 0;
	const int BloodEffect = 1;
	const int WoodEffect = 2;
	const int StoneEffect = 3;
	const int WaterEffect = 4;
	const int GroundEffect = 5;

	public GameObject[] ImpactEffectPrefabs = new GameObject[6];

	/// <summary>
	/// Seconds an impact effect stays before it is removed.
	/// </summary>
	float EffectLifeTime = 2f;

	public AudioClip MyRifleShotSound;
	public AudioClip MyPistolShotSound;
	public AudioClip OtherPlayerShotSound;

	void Awake() {
		instance = this;
	}

	public void PlayMyRifleShotSound(Vector3 _position) {
		PlaySound(MyRifleShotSound, _position);
	}

	public void PlayMyPistolShotSound(Vector3 _position) {
		PlaySound(MyPistolShotSound, _position);
	}

	public void PlayOtherPlayerShotSound(Vector3 _position) {
		PlaySound(OtherPlayerShotSound, _position);
	}

	void PlaySound(AudioClip _clip, Vector3 _position) {
		if (_clip != null) {
			AudioSource.PlayClipAtPoint(_clip, _position);
		}
	}

	/// <summary>
	/// _name and _tag are those of the collider hit, both empty when the shot hit nothing.
	/// </summary>
	public int DoParticleEffects(Vector3 _point, string _name, string _tag) {
		int _effect = GetEffectNumber(_name, _tag);
		ShowParticleEffect(_effect, _point);
		return _effect;
	}

	/// <summary>
	/// No effect is shown while the stored "ParticleSetting" is "Off" (ParticleSetting).
	/// </summary>
	public void ShowParticleEffect(int _effect, Vector3 _point) {
		if (ClientMemory.GetString("ParticleSetting") == "Off" || _effect <= NoEffect || _effect >= ImpactEffectPrefabs.Length || ImpactEffectPrefabs[_effect] == null) {
			return;
		}
		GameObject _effectObject = (GameObject)Instantiate(ImpactEffectPrefabs[_effect], _point, Quaternion.identity);
		Destroy(_effectObject, EffectLifeTime);
	}

	int GetEffectNumber(string _name, string _tag) {
		if (_tag == string.Empty && _name == string.Empty) {
			return NoEffect;
		}
		if (_tag == "OtherPlayer" || _tag == "PlayerHead" || _tag == "Player" || _tag == "enemy" || _tag == "animal") {
			return BloodEffect;
		}
		if (_tag == "tree" || _tag == "BuildingWood") {
			return WoodEffect;
		}
		if (_tag == "rock" || _tag == "BuildingFoundation") {
			return StoneEffect;
		}
		if (_name.Contains("Water")) {
			return WaterEffect;
		}
		return GroundEffect;
	}
}
