/*
 * Runs the parking and vehicle handover steps of a level for the vehicle this component is on.
 * Each trigger callback matches the touched collider by exact name and by the level flags. A match
 * recolours the spot, freezes this body by making its Rigidbody kinematic, switches controls and
 * cameras through csh, vcs and gsh, and starts timed coroutines. Level 10 uses gsh.roadRollerState
 * and gsh.painterStateDone to move from the road roller to the painter to the final spot. In level
 * 15, dumpingOnSite, set by escavator_deInitalizing, decides what the dumper's next final-spot
 * arrival does.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Parking_Truck : MonoBehaviour {

	public Material green, red;
	
	public GameObject truckCamera, dumperTipperButton;
	public GameObject finalParkingStuff, initailParking;
	public GameObject MixerTruck, concreteMixture, truckPosition;
	public GameObject levelCompleteCamera;
	public GameObject roadRoller, roadPainter, painterHint, dumperTruck;
	public GameObject roadPatches;
	public GameObject roadForPainting;
	public GameObject parkingSpot2;
	public GameObject arrowComing,arrowLeaving;
	public GameObject parkingSpot3;		// for last level
	public bool stayParkingOn;

	public ControlsSettings_Handler csh;
	public Gameplay_Script_Handler gsh;
	public Vehicle_Controls_Selected vcs;
	public TipperDetected_State tds;
	public EVP.VehicleStandardInput vsi;
	/// <summary>
	/// The level flags are checked in separate if blocks, so if more than one is true, every
	/// matching block runs on the same trigger.
	/// </summary>
	public bool levelNumber_1 = false, levelNumber_5 = false, levelNumber_6 = false;
	public bool levelNumber_8 = false;
	public bool levelNumber_10 = false;
	public bool levelNumber_12 = false;
	public bool levelNumber_13 = false;
	public bool levelNumber_14 = false;
	public bool levelNumber_15 = false;

	/// <summary>
	/// Set to true only in escavator_deInitalizing when levelNumber_15 is on. It then sends the
	/// dumper's next final-spot entry to the tipping branch.
	/// </summary>
	public bool dumpingOnSite;
	
	// Use this for initialization
	void Start () {

		// vsi is read by the trigger handlers and by turnOff_MovemenetControls, so it has to be
		// assigned here before any trigger fires.
		vsi = GetComponent<EVP.VehicleStandardInput>();
	}
	
	public bool once;

	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {

		if (col.transform.name.Equals("Parking Spot") && levelNumber_1) {
			
			col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
			// The spot turns green at once. Half a second later, delayed_TruckResponse freezes the
			// truck, hides the spot's first child and, in level 1, starts the excavator phase.
			StartCoroutine(delayed_TruckResponse(col.transform.GetChild(0).gameObject));
		}

		// These four names share one block, and the level flags inside it choose what a final spot
		// does.
		if (col.transform.name.Equals("Parking Spot Final") 
			|| col.transform.name.Equals("Parking Spot Final (1)") 
			|| col.transform.name.Equals("Parking Spot Final (2)") 
			|| col.transform.name.Equals("Parking Spot Final (3)")) {

			// here is the place where if level is level 1
			if (levelNumber_1) {
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;

				col.transform.GetChild(0).gameObject.SetActive(false);
				// The tipper button is turned back off in OnTriggerExit, but only for the spot
				// named exactly "Parking Spot Final".
				dumperTipperButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
				col.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}

			if (levelNumber_5) {
				
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				
				col.transform.GetChild(0).gameObject.SetActive(false);
				
				gsh.hide_all_game_play_buttons();
				vsi.brake_down();
				StartCoroutine(delayed_levelComplete());
			}

			if (levelNumber_6) {
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				col.transform.GetChild (0).gameObject.SetActive (false);
				gsh.hide_all_game_play_buttons ();
				vsi.brake_down(); 
				StartCoroutine(delayed_levelComplete());

			}

			if (levelNumber_8) {
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				vsi.brake_down ();
				StartCoroutine (delayed_levelComplete ());
			}

			if (levelNumber_10) {

				// On the first entry, with both states false, the road roller takes over and
				// roadRollerState becomes true. Then the check below fails because
				// painterStateDone is still false. On the next entry the painter branch runs and
				// sets painterStateDone to true, so the check below passes in the same call. If
				// that spot is "Parking Spot Final (2)", the level completes right away.
				if (gsh.roadRollerState == false) {

					vcs.using_roadRollerControls = true;
					col.transform.GetChild(0).gameObject.SetActive(false);
					col.transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					vcs.using_dumper_truck = false;
					vcs.road_roller_camera_settings();
					gsh.main_camera.SetActive(true);
					gsh.second_camera.SetActive(false);
					gsh.third_camera.SetActive(false);
					gsh.change_cameras();
					roadRoller.GetComponent<Rigidbody>().isKinematic = false;
					roadRoller.GetComponent<EVP.VehicleStandardInput>().enabled = true;
					csh.dumperMovementControls_Status(false);
					csh.roadRollerMovementControls_Status(true);
					gsh.roadRollerState = true;
					col.transform.GetChild (1).gameObject.SetActive (false);
					displaySecondary_Objective("Use road roller to pave and strengthen the road");
				}

				 else if (gsh.painterStateDone == false) {
					vcs.using_roadRollerControls = false;
					vcs.using_RoadPainter = true;
					col.transform.GetChild (0).gameObject.SetActive (false);
					col.transform.gameObject.GetComponent<MeshRenderer> ().enabled = false;
					gameObject.GetComponent<Rigidbody> ().isKinematic = true;
					vcs.roadPainter_camera_settings ();
					gsh.main_camera.SetActive (true);
					gsh.second_camera.SetActive (false);
					gsh.third_camera.SetActive (false);
					gsh.change_cameras2 ();
					roadPainter.GetComponent<Rigidbody> ().isKinematic = false;
					roadPainter.GetComponent<EVP.VehicleStandardInput> ().enabled = true;
					csh.roadRollerMovementControls_Status(false);
					csh.roadPainterMovementControls_Status(true);
					painterHint.SetActive(true);
					// Children are picked by index: 11 on the roller and 14 on the dumper.
					// Reordering those hierarchies would hide the wrong objects.
					roadRoller.transform.GetChild(11).gameObject.SetActive(false);
					dumperTruck.transform.GetChild (14).gameObject.SetActive(false);
					col.transform.GetChild (1).gameObject.SetActive (false);
					roadPatches.SetActive (false);
					roadForPainting.SetActive (true);
					gsh.painterStateDone = true;
					displaySecondary_Objective("Use painter to paint indication lines of the road");
				}

				if (gsh.painterStateDone == true && gsh.roadRollerState == true) {
					// its final last level where all items are used and required parking spot has been reached
					// level complete

					if (col.transform.name.Equals ("Parking Spot Final (2)")) {
						col.transform.gameObject.GetComponent<MeshRenderer> ().material = green;
						col.transform.GetChild (0).gameObject.SetActive (false);

						gsh.hide_all_game_play_buttons ();
						vsi.brake_down ();
						csh.roadPainterMovementControls_Status (false);
						StartCoroutine (delayed_levelComplete ());
					}
				}
			}

			if (levelNumber_12) {
				
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				vsi.brake_down ();
				StartCoroutine (delayed_levelComplete ());
			}

			if (levelNumber_13) {

				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				vsi.brake_down ();
				StartCoroutine (delayed_levelComplete ());

			}

			if (levelNumber_14) {
				
				col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
				vsi.brake_down ();
				StartCoroutine (delayed_levelComplete ());

			}

			if (levelNumber_15) {

				// This object's name picks the branch. A vehicle not named "Dumper Truck" hands
				// over to the dumper. The dumper goes to excavation first, then to tipping once
				// dumpingOnSite is set.
				if (gameObject.name != "Dumper Truck") {

					col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
					vsi.brake_down ();
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					dumperTruck.GetComponent<EVP.VehicleStandardInput>().enabled = true;
					parkingSpot2.SetActive (true);
					gsh.change_cameras ();
					StartCoroutine (delayed_TruckResponse (col.transform.GetChild (0).gameObject));
					StartCoroutine (delayed_dumpTruckSpawn (true));
					// Disabling this component does not stop the two coroutines just started. They
					// still run after 0.5 s and 1 s.
					GetComponent<Parking_Truck> ().enabled = false;

				} else if (!dumpingOnSite) {
					// here escavator escavates mud and loads into dumper truck

					col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
					vsi.brake_down ();
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					csh.escavatorEscavatingControls_Status (true);
					gsh.change_cameras2 ();

					// this is to stop the dumper truck from parking spot 2 again
					GameObject.Find ("Parking Spot Final (2)").GetComponent<BoxCollider> ().enabled = false;
					StartCoroutine (delayed_TruckResponse (col.transform.GetChild (0).gameObject));
					StartCoroutine (delayed_dumpTruckSpawn (false));

				} else {

					col.transform.gameObject.GetComponent<MeshRenderer>().material = green;
					col.transform.GetChild(0).gameObject.SetActive(false);
					dumperTipperButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
					col.transform.GetChild(0).gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

				}
			}
		}

		// Any collider whose root object has this tag is deactivated one second after contact.
		if (col.transform.root.tag.Equals("Destination_Helper")) {
			StartCoroutine (delayed_TurnOff (col.transform.gameObject));
		}

		
	}

	/// <summary>
	/// handToDumper true hands control to the dumper truck, and false opens the excavator digging
	/// view. Either way it runs 1 s after parking, once the parking response has frozen the vehicle.
	/// </summary>
	IEnumerator delayed_dumpTruckSpawn (bool handToDumper) {

		yield return new WaitForSeconds (1f);

		if (handToDumper == true) {
			vcs.using_escavatorControls = false;
			vcs.using_dumper_truck = true;
			vcs.dumper_truk_camera_settings ();
			csh.dumperMovementControls_Status (true);
			csh.escavatorMovementControls_Status (false);
			// Releasing every held input keeps the vehicle from carrying a pressed pedal or turn
			// into the new control mode.
			turnOff_MovemenetControls ();



		} else {
			// In this branch the excavate camera is shown and gsh turns off the other cameras.
			vcs.escavator_escavateCamera.SetActive(true);
			vcs.using_escavatorControls = true;
			vcs.using_dumper_truck = false;
			vcs.escavator_camera_settings ();
			csh.dumperMovementControls_Status (false);
			csh.escavatorMovementControls_Status (false);
			csh.escavatorEscavatingControls_Status (true);
			gsh.turn_off_all_cameras ();
			turnOff_MovemenetControls ();
		}

	}
	/// <summary>
	/// While the truck stays inside the level 1 final spot, the tipper button is set interactable
	/// again on every physics step.
	/// </summary>
	void OnTriggerStay (Collider col) {

		if (col.transform.name.Equals("Parking Spot Final") && levelNumber_1) {

			dumperTipperButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}

	}

	IEnumerator delayed_TurnOff (GameObject helper)
	{
		
		yield return new WaitForSeconds (1f);

		helper.SetActive (false);

	}
	/// <summary>
	/// Waits 0.5 s, then freezes this body and hides the marker. Only level 1 then shows the
	/// excavator objective and starts the excavator. In level 15 this runs before the 1 s
	/// delayed_dumpTruckSpawn.
	/// </summary>
	IEnumerator delayed_TruckResponse (GameObject marker) {

		yield return new WaitForSeconds (0.5f);

		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		marker.SetActive (false);

		if (levelNumber_1) {
			displaySecondary_Objective ("Now use escavator and dump sand in the dumper truck");
			gsh.change_cameras_Esc();
			escavator_Initalizing ();
		}
	}

	public void displaySecondary_Objective (string objective) {
		gsh.secondaryDailoug (objective);
	}
	 
	/// <summary>
	/// All inputs are released first, so the truck does not keep moving while the digging controls
	/// and truckCamera take over.
	/// </summary>
	public void escavator_Initalizing () {
		turnOff_MovemenetControls ();
		csh.escavatorParentControls_Status (true);
		gsh.turn_off_all_cameras ();
		truckCamera.SetActive (true);
		csh.escavatorEscavatingControls_Status (true);
		csh.dumperMovementControls_Status (false);
		vcs.using_escavatorControls = true;
	}

	/// <summary>
	/// Undoes escavator_Initalizing: it restores a driving camera and the dumper controls and makes
	/// the truck dynamic again. The camera depends on the scene: "Level2" uses second_camera_temp2,
	/// and every other scene uses main_camera.
	/// </summary>
	public void escavator_deInitalizing () {

		if (SceneManager.GetActiveScene().name != "Level2") {
			gsh.main_camera.SetActive(true);
		}
		else{
			gsh.second_camera_temp2.SetActive(true);
		}
		

		csh.escavatorParentControls_Status (false);
		csh.escavatorEscavatingControls_Status (false);
		csh.dumperMovementControls_Status (true);
		vcs.using_escavatorControls = false;
		gameObject.GetComponent<Rigidbody>().isKinematic = false;

	
		// Outside level 15, the initial parking objects are swapped for the final ones. Level 15
		// instead shows the leaving arrow and parkingSpot3 and sets dumpingOnSite.
		if (levelNumber_15 == false) {
			truckCamera.SetActive (false);
			initailParking.SetActive (false);
			finalParkingStuff.SetActive (true);
		} else {
			// just enable dumper motion
			vcs.using_dumper_truck = true;
			vcs.dumper_truk_camera_settings ();
			vcs.escavator_escavateCamera.SetActive(false);
			arrowComing.SetActive (false);
			arrowLeaving.SetActive (true);
			turnOff_MovemenetControls ();
			parkingSpot3.SetActive (true);
			gsh.change_cameras ();

			dumpingOnSite = true;

		}
	}

	/// <summary>
	/// Only level 1 undoes parking on exit: the spot turns red again, and for the final spot the
	/// marker returns and the tipper button is disabled.
	/// </summary>
	void OnTriggerExit (Collider col) {

		if (col.transform.name.Equals("Parking Spot") && levelNumber_1) {

			col.transform.gameObject.GetComponent<MeshRenderer>().material = red;

		}


		if (col.transform.name.Equals("Parking Spot Final") && levelNumber_1) {
			col.transform.gameObject.GetComponent<MeshRenderer>().material = red;
			col.transform.GetChild(0).gameObject.SetActive(true);
			dumperTipperButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}

	/// <summary>
	/// Calls each _up method on vsi to release accelerator, reverse, brake and both turns, leaving
	/// no input held.
	/// </summary>
	public void turnOff_MovemenetControls () {

		vsi.accelerator_up ();
		vsi.reverse_up ();
		vsi.brake_up ();
		vsi.leftTurn_up ();
		vsi.rightTurn_up ();
	}

	/// <summary>
	/// The delay before the completion dialogue adds up from the checks below. Level 8 waits 16 s.
	/// Level 10 waits 10 s and then 2 s more, because levelNumber_8 is false, for 12 s in all. Any
	/// other level waits 2 s.
	/// </summary>
	IEnumerator delayed_levelComplete () {

		levelCompleteCamera.SetActive (true);
		gsh.hide_all_game_play_buttons();

		if (levelNumber_8) {
			yield return new WaitForSeconds (16);
		}

		if (levelNumber_10) {
			yield return new WaitForSeconds (10);
		}

		if (levelNumber_8 == false) {
			yield return new WaitForSeconds (2);
		}

		gsh.level_complete_dailoug ();
	}
}
