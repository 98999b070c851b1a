/*
 * Button handlers switch between the roof, wall and door painter panels, and exactly one panel is
 * active after each call. donePainting starts the ending sequence. It hides the buttons, plays the
 * fireworks sound, and cycles the camera perspective three times. It then shows the level-complete
 * camera and opens the completion dialog about 12.7 seconds later (0.2 + 3 × 1.5 + 8).
 */
using UnityEngine;
using System.Collections;

public class PainterScript_Handler : MonoBehaviour
{
	public GameObject roofPainter_Panel,wallPainter_Panel,doorPainter_Panel;
	public GameObject fireWorks,levelCompleteCamera;
	public Gameplay_Script_Handler gsh;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void roof_painter_button()
	{
		roofPainter_Panel.SetActive (true);
		wallPainter_Panel.SetActive (false);
		doorPainter_Panel.SetActive (false);
	}

	public void wall_painter_button()
	{
		roofPainter_Panel.SetActive (false);
		wallPainter_Panel.SetActive (true);
		doorPainter_Panel.SetActive (false);
	}
	public void door_painter_button()
	{
		roofPainter_Panel.SetActive (false);
		wallPainter_Panel.SetActive (false);
		doorPainter_Panel.SetActive (true);
	}
	public void donePainting()
	{
		fireWorks.SetActive(true);
		// Looks up the paint sound by scene object name each time this is called.
		GameObject.Find("Applying Paint Sound").GetComponent<AudioSource>().Play();
		StartCoroutine(delayed_levelComplete());
	}
	
	IEnumerator delayed_levelComplete()
	{
		gsh.hide_all_game_play_buttons();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("FireWorks").GetComponent<AudioSource> ().Play ();
		gsh.change_camera_prespective();
		
		yield return new WaitForSeconds (1.5f);
		gsh.change_camera_prespective();
		yield return new WaitForSeconds (1.5f);
		gsh.change_camera_prespective();
		yield return new WaitForSeconds (1.5f);
		// All cameras are turned off before the completion camera is activated, so only that
		// camera renders.
		gsh.turn_off_all_cameras();
		levelCompleteCamera.SetActive(true);
		yield return new WaitForSeconds(8.0f);
		// The fireworks sound plays for the full 8-second wait and is stopped just before the
		// dialog opens.
		GameObject.Find ("FireWorks").GetComponent<AudioSource> ().Stop ();
		gsh.level_complete_dailoug();
		
	}
}
