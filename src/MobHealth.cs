/*
 * Tracks a mob's hit points, reports each hit to the on-screen enemy bar if one exists, and hands
 * fleeing and death to MobBrain. Fleeing is triggered before the death check; on a killing blow,
 * MobDie then stops that movement.
 */
using UnityEngine;

public class MobHealth : MonoBehaviour {
    //mobBrain component used for death handling:
    private MobBrain myBrain;

    //this is the mobs health for the entire game:
    public int mobHealth;

    //For the health bar:
    public int mobMaxHealth;
    private EnemyStatBar enemyStatBar;

    /// <summary>
    /// The inspector health at Start becomes the maximum, overwriting mobMaxHealth's own value.
    /// </summary>
    void Start()
    {
        myBrain = GetComponent<MobBrain>();

        //get the starting health as the maximum health:
        mobMaxHealth = mobHealth;

        //find the enemy status bar GUI object:
        if (GameObject.Find("EnemyStatUI") != null)
            enemyStatBar = GameObject.Find("EnemyStatUI").GetComponent<EnemyStatBar>();
    }

    //this is called when this mob has been hit and it has damage to deal:
    public void GetHit(int _dmg)
    {
        //remove the amount of health this mob should lose:
        mobHealth -= _dmg;

        //update enemy stat bar:
        if (enemyStatBar != null)
            enemyStatBar.GetComponent<EnemyStatBar>().HitEnemy(mobMaxHealth, mobHealth);

        //potentially make the mob flee for some time:
        GetComponent<MobBrain>().GetHit();

        //check to see if the mob has died, since we just took damage:
        if (mobHealth < 1)
        {
            //then the mob died:

            //even if the mob only lost a few hp, just cut it off
            mobHealth = 0;

            //mob brain performs the death handling:
            myBrain.MobDie();

        }
        // The bar is updated again after the clamp, so a killing blow ends at 0. For example, 4
        // health hit for 10 reports -6 first and then 0.
        if (enemyStatBar != null)
            enemyStatBar.GetComponent<EnemyStatBar>().HitEnemy(mobMaxHealth, mobHealth);
    }
}
