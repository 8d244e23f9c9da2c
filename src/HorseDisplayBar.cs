/*
 * Shows a percentage bar with text, either until hidden (ShowDisplay) or for ten seconds
 * (ShowDisplayTemp). FixedUpdate hides it once the hide time passes; -1 means no timer is set.
 */
using UnityEngine;

public class HorseDisplayBar : MonoBehaviour
{
    public GameObject HealthBarParent;
    public GameObject PivotBarObject;
    public GameObject TextObject;

    float healthbarFullSize = 0.0491675f;

    float timeToHideDisplay = -1f;

    public void UpdateDisplay(int value)
    {
        TextObject.GetComponent<GUIText>().text = (value.ToString() + "%");
        // The value is taken as a percent of the full width. For example, 50 gives 0.5 × 0.0491675
        // ≈ 0.0246. Values outside 0..100 are not clamped.
        float _healthLeft = value * 1f;
        _healthLeft /= 100f;
        PivotBarObject.transform.localScale = new Vector3(_healthLeft * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
    }

    public void ShowDisplayTemp(int value)
    {
        timeToHideDisplay = Time.time + 10f;
        HealthBarParent.SetActive(true);
        UpdateDisplay(value);
    }

    public void ShowDisplay(int value)
    {
        timeToHideDisplay = -1f;
        HealthBarParent.SetActive(true);
        UpdateDisplay(value);
    }

    public void HideDisplay()
    {
        timeToHideDisplay = -1f;
        HealthBarParent.SetActive(false);
    }

    void FixedUpdate()
    {
        if (timeToHideDisplay != -1)
        {
            if (timeToHideDisplay < Time.time)
            {
                HideDisplay();
            }
        }
    }

}
