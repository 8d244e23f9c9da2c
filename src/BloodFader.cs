/*
 * Shows a hit overlay: GetHit resets the timer to FadeMax and shows the texture, then Update fades
 * it out and hides it once FadeTime runs out.
 */
using UnityEngine;

public class BloodFader : MonoBehaviour
{
    public float FadeTime = 1f;
    private float FadeMax = 1f;

    GUITexture myTexture;
    bool beenHit;

    // Use this for initialization
    void Start()
    {
        myTexture = GetComponent<GUITexture>();
    }

    public void GetHit()
    {
        FadeTime = FadeMax;
        myTexture.enabled = true;
        Color col = myTexture.color;
        col.a = 0.75f;
        myTexture.color = col;
        beenHit = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (beenHit)
        {
            Color col = myTexture.color;
            if (FadeTime <= 0f)
            {
                myTexture.enabled = false;
                beenHit = false;
                col.a = 0f;
            }
            else
            {
                // Alpha follows the share of time left, and InverseLerp clamps it to 0..1. With
                // FadeMax 1 and FadeTime 0.5, alpha is 0.5.
                col.a = Mathf.InverseLerp(0f, 1f, FadeTime / FadeMax);
            }
            myTexture.color = col;
            FadeTime -= Time.deltaTime;
        }

    }
}
