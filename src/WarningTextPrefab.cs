/*
 * Keeps a warning's child GUIText visible for three seconds after Start, then fades it. The object
 * is destroyed once alpha drops below 0.1.
 */
using UnityEngine;

public class WarningTextPrefab : MonoBehaviour
{
    float timeStarted;
    float timeToLiveFor = 3f;
    bool startDying = false;
    float alpha;

    // Use this for initialization
    void Start()
    {
        timeStarted = Time.time;
    }

    // Update is called once per frame
    void Update()
    {

        if (startDying)
        {
            // Each frame keeps about (1 − deltaTime) of alpha, so the fade takes about 2.3 seconds
            // and the whole life is close to 5.3 seconds.
            alpha = Mathf.Lerp(alpha, 0f, 1f * Time.deltaTime);

            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = new Color(
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b,
                alpha);

            if (alpha < 0.1)
            {
                Destroy(gameObject);
            }
        }
        else if (Time.time > (timeStarted + timeToLiveFor))
        {
            alpha = 1f;
            startDying = true;
        }

    }
}
