/*
 * Ends the level once the static counter scount reaches 13: Update hides the gameplay buttons,
 * then two seconds later shows the level-complete dialog.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;



public class CountStone : MonoBehaviour {

    public static int scount = 0;

    public Gameplay_Script_Handler gps;



	// Use this for initialization
	void Start () {
	    scount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	    if(scount>=13)
        {
        gps.hide_all_game_play_buttons();
        // Resetting here stops the next frame from starting the coroutine again.
        scount=0;
        StartCoroutine("delay"); 
        }


	}
    IEnumerator delay()
    {
    yield return new WaitForSeconds(2);
    gps.level_complete_dailoug();
    
    }





  
}
