/*
 * Fades the GUIText in its children after StartDie is called, easing alpha toward zero each frame.
 * Once alpha is below 0.25, it is forced to fully transparent; the object is not destroyed.
 */
using UnityEngine;

public class FadeTextLine : MonoBehaviour
{
    Transform _transform;

    public bool startDying = false;

    float lastHeight;
    float alpha;
    float timeToDie;
    public float timeToDieTimeAmount;
    bool isDead = false;

    void Start()
    {
        _transform = transform;
        alpha = 1f;
    }

    public void StartDie()
    {
        alpha = 1f;
        startDying = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (startDying)
        {
            // At 60 fps one frame takes alpha from 1 to about 0.992, and reaching 0.25 takes about
            // 2.8 seconds.
            alpha = Mathf.Lerp(alpha, 0f, .5f * Time.deltaTime);


            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = new Color(
            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r,
            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g,
            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b,
            alpha);

            // Below 0.25 the text becomes fully transparent and isDead is set. startDying stays
            // true, so this branch keeps running every frame.
            if (alpha < 0.25f)
            {
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = new Color(
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b,
                0f);
                isDead = true;
            }
        }

    }
}
