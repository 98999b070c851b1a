/*
 * Handles sand and mud dropped from this tilted object onto named trigger areas. OnTriggerStay
 * starts a timed drop, and once_inStay blocks a new drop until the coroutine ends. For ordinary
 * sand, each drop into the truck reveals the next sand mesh in sands_InDumpTruck. Update watches
 * that counter, and at three it ends the loading phase and either completes Level1 or shows the
 * next objective. For quick sand, the third mud throw completes the level.
 */
using UnityEngine;
using System.Collections;

public class Hand_Over_Dump_Truck : MonoBehaviour {

	public GameObject sandParticles;
	public GameObject sand_InHand;
	public GameObject sandDumped_Tipper;
	public GameObject mudFall;
	public GameObject levelCompleteCamera;
	public GameObject mudPatch;
	public GameObject[] sands_InDumpTruck;
	public bool inDumpTruck,once_inStay,once_Update;
	public bool level9,level15;
	public int sands_InDumpTruckLength;
	public int totalTimes_inMudslide;
	public Parking_Truck pt;
	public Gameplay_Script_Handler gsh;


	// Use this for initialization
	void Start () {
		// Start overwrites any inspector values: child 0 becomes the sand shown in hand and child
		// 1 becomes the particle effect.
		sand_InHand = transform.GetChild (0).gameObject;
		sandParticles = transform.GetChild (1).gameObject;
		print (sand_InHand.transform.parent.parent);

	}
	
	// Update is called once per frame
	void Update () {
		// once_Update makes this block run a single time after the third load, and level9 keeps it
		// from running at all.
		if(!once_Update)
		if (sands_InDumpTruckLength == 3) {
			if(!level9)
			{
			once_Update = true;
			pt.escavator_deInitalizing();
				if(Application.loadedLevelName == "Level1")
				{
					StartCoroutine (delayed_levelComplete ());
				}
		if(!level15)
		{
		// Every level other than Level1 gets a secondary objective, and level15 decides which
		// message is shown.
		if(Application.loadedLevelName != "Level1") pt.displaySecondary_Objective ("Now Dump the sand in the mixing area to make concrete mixture");
		}
			else
			{
		if(Application.loadedLevelName != "Level1") pt.displaySecondary_Objective("Dump the sand at the given location");
					
			}
			StartCoroutine(delayedTurnOff());
			}
		
		}
	}

	void OnTriggerStay(Collider col)
	{
		// The exact-name check keeps this branch apart from the quick-sand branch below, which
		// matches names that contain a longer string.
		if(col.transform.name.Equals("Sand_Getting_Dump_Truck_Escavator"))
			{
				// Unity reports eulerAngles in the 0–360 range, so values above 250 are the
				// negative-pitch side; a pitch of −30° reads as 330. The nested if means level9
				// blocks only this sand branch.
				if(this.gameObject.transform.eulerAngles.x > 250 && sand_InHand.activeSelf && !once_inStay)
			if(!level9)
			{
				once_inStay = true;
				sandParticles.SetActive (true);
				StartCoroutine (delayed_spawn ());
				}
			}
		if(col.transform.name.Contains("Quick Sand_Getting_Dump_Truck_Escavator"))
		{
			if(this.gameObject.transform.eulerAngles.x > 250 && sand_InHand.activeSelf && !once_inStay)
				{
					once_inStay = true;
					mudFall.SetActive(true);
					StartCoroutine(delayed_spawnMudThrow());
				}
		}
	}

	IEnumerator delayed_spawn()
	{
		yield return new WaitForSeconds (1.0f);
		sand_InHand.SetActive (false);
		sandParticles.SetActive (false);
		// Turns the parent's mesh collider back into a solid collider once the load is gone.
		sand_InHand.transform.parent.GetComponent<MeshCollider> ().isTrigger = false;
		if (inDumpTruck)
			{
				// Uses the counter as the index, so the first three drops reveal entries 0, 1 and
				// 2. The array needs at least that many entries.
				sands_InDumpTruck [sands_InDumpTruckLength].SetActive (true);
				sands_InDumpTruckLength++;
				sand_InHand.SetActive (false);
			}
		once_inStay = false;
	}

	IEnumerator delayed_spawnMudThrow()
	{
		yield return new WaitForSeconds (2.0f);
		mudFall.SetActive(false);
		sand_InHand.SetActive (false);
		sand_InHand.transform.parent.GetComponent<MeshCollider> ().isTrigger = false;
		totalTimes_inMudslide ++;
		// Throws one and two re-arm once_inStay. On the third throw the flag stays set, so no more
		// throws can start.
		if(totalTimes_inMudslide != 3)
		{
			once_inStay = false;
		}else
		{
			mudPatch.SetActive(false);
			StartCoroutine(delayed_levelComplete());

		}

	}

	IEnumerator delayedTurnOff()
	{
		yield return new WaitForSeconds(1.5f);
		sandDumped_Tipper.SetActive (true);
		GetComponent<MeshCollider> ().enabled = false;
		transform.parent.GetComponent<MeshCollider> ().enabled = false;
		// Hides every truck sand mesh once the tipper's dumped-sand object is shown.
		for (int i = 0; i < sands_InDumpTruck.Length; i++)
		{
			sands_InDumpTruck [i].SetActive (false);
		}
		
	}
	IEnumerator delayed_levelComplete()
	{
		levelCompleteCamera.SetActive(true);
		gsh.hide_all_game_play_buttons();
		yield return new WaitForSeconds(2.0f);
		gsh.level_complete_dailoug();
		
	}
}
