/*
 * Shows a status message for three seconds after Start. It then fades its child GUIText and its
 * own GUITexture together, and destroys the object once alpha drops below 0.1.
 */
using UnityEngine;

public class StatusBarTextPrefab : MonoBehaviour
{
    float timeStarted;
    float timeToLiveFor = 3f;
    bool startDying = false;
    float alpha;
	// Use this for initialization
	void Start ()
    {
        timeStarted = Time.time;
	}

    // Update is called once per frame
    void Update()
    {

        if (startDying)
        {
            // Each frame keeps about (1 − deltaTime) of alpha, so going from 1 to below 0.1 takes
            // about 2.3 seconds.
            alpha = Mathf.Lerp(alpha, 0f, 1f * Time.deltaTime);


            GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = new Color(
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g,
                GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b,
                alpha);

            // The texture uses the same alpha as the text, so both fade out in step.
            GetComponent<GUITexture>().GetComponent<GUITexture>().color = new Color(
                GetComponent<GUITexture>().GetComponent<GUITexture>().color.r,
                GetComponent<GUITexture>().GetComponent<GUITexture>().color.g,
                GetComponent<GUITexture>().GetComponent<GUITexture>().color.b,
                alpha);

            if (alpha < 0.1)
            {
                Destroy(gameObject);
            }
        }
        else if (Time.time > (timeStarted + timeToLiveFor))
        {
            // Once the three seconds are up, the fade starts from full alpha.
            alpha = 1f;
            startDying = true;
        }

    }
}
