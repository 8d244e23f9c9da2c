/*
 * Checks each frame whether the space key went down; the branch performs nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon;

public class LootTester : UnityEngine.MonoBehaviour {

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("space"))
        {
        }


    }
}
