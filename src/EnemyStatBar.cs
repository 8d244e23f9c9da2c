/*
 * Shows the enemy health panel when an enemy is hit and hides it five seconds after the last hit.
 * A lastHitEnemyTime of 0 means the panel is hidden.
 */
using UnityEngine;

public class EnemyStatBar : MonoBehaviour
{
    float lastHitEnemyTime = 0f;

    TopPanelEnemyEffect topPanel;

    // Use this for initialization
    void Awake()
    {
        topPanel = GetComponent<TopPanelEnemyEffect>();
    }

    void FixedUpdate()
    {
        if (lastHitEnemyTime != 0)
        {
            if ((Time.time - lastHitEnemyTime) > 5f)
            {
                ShowStatBar(false);
                lastHitEnemyTime = 0f;
            }
        }
    }

    public void HitEnemy(int maxHealth, int currHealth)
    {
        // Only the first hit after hiding makes the panel visible; later hits just refresh the
        // time and the bars.
        if (lastHitEnemyTime == 0f)
        {
            ShowStatBar(true);
        }
        lastHitEnemyTime = Time.time;
        UIFunctions.UpdateEnemyProgressBars(maxHealth, currHealth);
    }

    void ShowStatBar(bool toggle)
    {
        if (toggle)
        {
            topPanel.ToggleVisible(true);
        }
        else
        {
            topPanel.ToggleVisible(false);
        }
    }
}
