/*
 * Plays one-shot player sounds at the player's position through AudioSource.PlayClipAtPoint, using
 * parameterless methods. Start caches the transform, so these methods rely on Start having run
 * first.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour
{
    public bool IsMale;
    public AudioClip[] FootstepSounds;
    public AudioClip SwooshSound;
    public AudioClip MaleDeathSound;
    public AudioClip FemaleDeathSound;
    public GameObject RifleShotPrefab;
    public AudioClip RifleReloadSound;
    public GameObject PistolShotPrefab;
    public AudioClip PistolReloadSound;

    private Transform myPlayerTransform;

    // Use this for initialization
    void Start()
    {
        myPlayerTransform = transform;
    }

    void PlayRandomFootstepSound()
    {
        // Random.Range with int arguments excludes the upper bound, so four clips give indices 0
        // to 3. Footsteps play at 0.4 volume.
        AudioSource.PlayClipAtPoint(FootstepSounds[Random.Range(0, FootstepSounds.Length)], myPlayerTransform.position, 0.4f);
    }

    void PlaySwooshSound()
    {
        AudioSource.PlayClipAtPoint(SwooshSound, myPlayerTransform.position, 0.5f);
    }

    void PlayDeathSound()
    {
        // IsMale picks which of the two death clips plays; both play at full volume.
        if(IsMale)
            AudioSource.PlayClipAtPoint(MaleDeathSound, myPlayerTransform.position, 1.0f);
        else
            AudioSource.PlayClipAtPoint(FemaleDeathSound, myPlayerTransform.position, 1.0f);
    }

    void PlayRifleReloadSound()
    {
        AudioSource.PlayClipAtPoint(RifleReloadSound, myPlayerTransform.position, 1.0f);
    }

    void PlayPistolReloadSound()
    {
        AudioSource.PlayClipAtPoint(PistolReloadSound, myPlayerTransform.position, 1);
    }
}
