/*
 * Marks a road segment as painted when a Road Painter drives through it. It shows the colour
 * indicator, swaps the visible mesh for the painted patch, and disables the collider half a second
 * later. Certain object names add extra steps: hint (22) under Part 1 (21) reveals the parking
 * spot, and the object named Parking Spot Final completes the level.
 */
using UnityEngine;
using System.Collections;

public class PainterDetectionScript : MonoBehaviour {

	public bool paintColor_Yellow,paintColor_White;
	public GameObject paintColor_Y,paintColor_W,paintedPatch,levelCompleteCamera,parkingSpot;
	public Gameplay_Script_Handler gsh;
	void Start () {

		if (paintColor_White) {
			paintedPatch = gameObject.transform.GetChild(1). gameObject;
				}
		// If both colour flags are set, this later check wins and the yellow patch, child 0, is
		// used.
		if(paintColor_Yellow)
		{
			paintedPatch = gameObject.transform.GetChild(0).gameObject;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Road Painter")
		{
			// Only yellow without white shows the yellow indicator. Both flags set, or neither,
			// shows white.
			if(paintColor_Yellow && !paintColor_White)
			{
				paintColor_Y.SetActive(true);
				paintColor_W.SetActive(false);
			}else
			{
				paintColor_Y.SetActive(false);
				paintColor_W.SetActive(true);
			}

			StartCoroutine (delayed_Road_Painted());
		}
		if (col.transform.root.tag == "Road Painter" && transform.name == "Road Painter Hint (22)" && transform.parent.name == "Part 1 (21)")
		{
			parkingSpot.SetActive(true);
		}
		if (col.transform.root.tag == "Road Painter" && transform.name == "Parking Spot Final") {
			StartCoroutine(delayed_levelComplete());
			
		}
	}
	IEnumerator delayed_levelComplete()
	{
		levelCompleteCamera.SetActive(true);
		gsh.hide_all_game_play_buttons();
		yield return new WaitForSeconds(2.0f);
		gsh.level_complete_dailoug();
		
	}
	IEnumerator delayed_Road_Painted()
	{

		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		paintedPatch.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		// The collider stays on for 0.5 seconds, so exit and further enter events can still fire
		// during that time.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}

	void OnTriggerExit(Collider col)
	{
		// Only hint (22) clears both colour indicators when the painter leaves.
		if (col.transform.root.tag == "Road Painter" && transform.name == "Road Painter Hint (22)" )
		{

			paintColor_W.SetActive(false);
			paintColor_Y.SetActive(false);
		}
	}
}
