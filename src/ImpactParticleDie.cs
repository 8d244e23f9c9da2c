/*
 * Destroys its own GameObject about one second after Start runs.
 */
using UnityEngine;

public class ImpactParticleDie : MonoBehaviour
{
    float TimeToDie;
    void Start()
    {
        TimeToDie = Time.time + 1;
    }

    void Update()
    {
        if(Time.time > TimeToDie)
        {
            Destroy(gameObject);
        }
    }
}
