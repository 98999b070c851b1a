/*
 * Runs a bus pick-up and drop-off sequence. Entering "Parking Spot" or "Parking Spot Final" turns
 * the spot green, hides the gameplay buttons, enables the door button, brakes and arms a one-shot
 * flag. Update polls vcs.busDoorStatus and starts the matching coroutine, clearing the flag so
 * each arming runs its sequence once. The first sequence walks the workers out and restores
 * driving; the final one releases the riders one by one, then shows the level-complete camera and
 * dialog. Exiting either spot turns it red again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Parking_BusDetector : MonoBehaviour
{
	public Material green;
	public Material red;
	public Gameplay_Script_Handler gsh;
	public EVP.VehicleStandardInput vsi;
	public Vehicle_Controls_Selected vcs;

	public GameObject arrow;
	public GameObject parkingSpot;
	public GameObject doorOpeningButton;
	public GameObject levelCompleteCamera;
	public GameObject finalParkingSpot;
	public GameObject arrowFinal;

	public GameObject[] allPersons;
	public GameObject[] gamePlayButtons;
	public GameObject[] allPersonInBus;

	/// <summary>
	/// Set by OnTriggerEnter and cleared by Update; exiting the spot does not clear them.
	/// </summary>
	public bool once_finalSpot, once_firstSpot;

	public Simple_Arrow_LookAt sala;

	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{


		if (once_firstSpot && vcs.busDoorStatus) {

			once_firstSpot = false;
			StartCoroutine (delayed_TruckResponse ());
		
		}
		if (once_finalSpot && vcs.busDoorStatus) {
		
			once_finalSpot = false;
			StartCoroutine (delayed_TruckResponseFinal ());

		}
	
	}




	void OnTriggerEnter (Collider col)
	{

		if (col.transform.name.Equals ("Parking Spot")) {

			col.transform.gameObject.GetComponent<MeshRenderer> ().material = green;

			for (int i = 0; i < gamePlayButtons.Length; i++) {
				gamePlayButtons [i].SetActive (false);
			}

			doorOpeningButton.GetComponent<Button> ().interactable = true;
			once_firstSpot = true;
			vsi.brake_down ();
			// Only the first spot freezes the body here; the final sequence freezes it itself.
			StartCoroutine (delayedRigidBodyPause ());
		}

		if (col.transform.name.Equals ("Parking Spot Final")) {

			col.transform.gameObject.GetComponent<MeshRenderer> ().material = green;

			for (int i = 0; i < gamePlayButtons.Length; i++) {
				gamePlayButtons [i].SetActive (false);
			}

			doorOpeningButton.GetComponent<Button> ().interactable = true;
			// Remembered so the final coroutine can hide this spot and its first child.
			finalParkingSpot = col.transform.gameObject;
			arrowFinal = col.transform.GetChild (0).gameObject;
			once_finalSpot = true;
			vsi.brake_down ();
		}

		if (col.transform.root.tag.Equals ("Destination_Helper")) {

			// The helper is switched off one second later.
			StartCoroutine (delayed_TurnOff (col.transform.gameObject));

		}



	}

	IEnumerator delayedRigidBodyPause ()
	{

		yield return new WaitForSeconds (0.5f);

		GetComponent<Rigidbody> ().isKinematic = true;

	}

	IEnumerator delayed_TurnOff (GameObject helper)
	{


		yield return new WaitForSeconds (1);

		helper.SetActive (false);



	}

	/// <summary>
	/// Reverses the button-hiding loops in OnTriggerEnter.
	/// </summary>
	public void showAllButtons_GP ()
	{

		for (int i = 0; i < gamePlayButtons.Length; i++) {
			gamePlayButtons [i].SetActive (true);
		}


	}

	/// <summary>
	/// Timeline: at 0.5 s it hides the spot, switches cameras, freezes the body and starts the walk
	/// animations. At 5.5 s the workers walk; at 13 s driving returns. At 15 s the first spot is
	/// deactivated.
	/// </summary>
	IEnumerator delayed_TruckResponse ()
	{

		yield return new WaitForSeconds (0.5f);

		parkingSpot.GetComponent<MeshRenderer> ().enabled = false;
		arrow.SetActive (false);
		gsh.turn_off_all_cameras ();
		this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

		for (int i = 0; i < allPersons.Length; i++) {

			allPersons [i].GetComponent <Animator> ().SetBool ("constructorWorker_Walk", true);

		}

		yield return new WaitForSeconds (5);


		for (int i = 0; i < allPersons.Length; i++) {


			allPersons [i].GetComponent<ConstructorWorkerWalking_State> ().startWalking = true;


		}


		yield return new WaitForSeconds (7.5f);
		gsh.secondaryDailoug ("Transport the road constructors to the construction area.");
		gsh.main_camera.SetActive (true);

		// Unfreezing here undoes both this coroutine's kinematic setting and the one from
		// delayedRigidBodyPause.
		this.gameObject.GetComponent<Rigidbody> ().isKinematic = false;

		turnOff_MovemenetControls ();
		doorOpeningButton.SetActive (true);



		yield return new WaitForSeconds (2);

		parkingSpot.SetActive (false);



	}



	/// <summary>
	/// With three riders: they activate at 0.5, 1.5 and 2.5 s, the loop ends at 3.5 s, and level
	/// completion starts at 4.5 s.
	/// </summary>
	IEnumerator delayed_TruckResponseFinal ()
	{


		yield return new WaitForSeconds (0.5f);

		finalParkingSpot.GetComponent<MeshRenderer> ().enabled = false;
		arrowFinal.SetActive (false);


		gsh.turn_off_all_cameras ();
		this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;




		for (int i = 0; i < allPersonInBus.Length; i++) {

			allPersonInBus[i].SetActive (true);

			allPersonInBus [i].GetComponent<ConstructorWorkerWalking_State> ().startWalking = true;

			yield return new WaitForSeconds (1);

		}

		// Deactivates the first spot, not the final one stored in finalParkingSpot.
		parkingSpot.SetActive (false);
		yield return new WaitForSeconds (1);


		StartCoroutine (delayed_levelComplete ());



	}



	/// <summary>
	/// The camera switch and button hiding happen at once; the dialog follows five seconds later.
	/// </summary>
	IEnumerator delayed_levelComplete ()
	{


		levelCompleteCamera.SetActive (true);

		gsh.hide_all_game_play_buttons ();

		yield return new WaitForSeconds(5);

		gsh.level_complete_dailoug ();


	}


	void OnTriggerExit (Collider col)
	{

		if (col.transform.name.Equals ("Parking Spot") || col.transform.name.Equals ("Parking Spot Final")) {

			// Only the colour is reset; arrows, buttons and the armed flags stay as they were.
			col.transform.gameObject.GetComponent<MeshRenderer> ().material = red;
		}


	}


	/// <summary>
	/// Releases every driving input so no press stays held after the door sequence.
	/// </summary>
	public void turnOff_MovemenetControls ()
	{


		vsi.accelerator_up ();
		vsi.reverse_up ();
		vsi.brake_up ();
		vsi.leftTurn_up ();
		vsi.rightTurn_up ();

	}






}
