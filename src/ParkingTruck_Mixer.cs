/*
 * Runs a two-stage mixer-truck task. While this object's trigger overlaps the object named
 * "Parking Spot", Update fills a slider and plays a dumping sound. When the slider reaches 100,
 * the fill ends, a PlayerPrefs key is saved and the level-complete dialog opens after a pause.
 * level2_Part2, called from outside, starts the second stage. Entering "Parking Spot Final" then
 * switches to the pump camera and snaps the truck to "Spawn Here". donewithFilling shuts off the
 * first spot's stay and exit handling once either stage has begun.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingTruck_Mixer : MonoBehaviour
{
	/// <summary>
	/// Swapped onto the parking spot's renderer: green while the truck stays inside, red when it
	/// leaves.
	/// </summary>
	public Material green;
	public Material red;
	public GameObject MixerTruck;
	public GameObject concreteMixture;
	public GameObject concreteMixerSlider;
	public GameObject parkingSpot;
	public GameObject destinationHelper;
	public GameObject concreteSolution_Slider;
	public GameObject pumperMachineryCamera;
	public GameObject mixerPumpButton;
	public GameObject mixerBelt;
	public GameObject parkingSpotFinal;

	public Gameplay_Script_Handler gsh;
	public EVP.VehicleStandardInput vsi;

	/// <summary>
	/// Set when filling completes or level2_Part2 runs, after which the stay and exit handlers
	/// ignore "Parking Spot".
	/// </summary>
	public bool donewithFilling;
	/// <summary>
	/// Set every physics step while inside "Parking Spot" and cleared on exit; Update fills only
	/// while it is true.
	/// </summary>
	public bool fillingState;
	public bool once;
	public AudioSource concreteThrowingSound;

	public GameObject Truck_Cement;





	void Start ()
	{

		vsi = GetComponent<EVP.VehicleStandardInput> ();
		// GameObject.Find only returns an active object with this exact name, so the scene must
		// contain one for Update's sound calls to work.
		concreteThrowingSound = GameObject.Find ("Dumper Dumping Sound").GetComponent<AudioSource> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{


		if (fillingState) {
		
			// The rate is per frame, not per second: from 0, reaching 100 takes about 667 frames,
			// roughly 11 s at 60 fps.
			concreteMixerSlider.GetComponent<Slider> ().value += 0.15f;
			Truck_Cement.GetComponent<Rigidbody>().isKinematic = true;
			// The sound is started only when stopped, so the clip is not restarted every frame.
			if (concreteThrowingSound.isPlaying == false) {
				concreteThrowingSound.Play ();
			}

		}

		// Slider clamps its value to maxValue, so with a max of 100 the last step lands exactly on
		// 100; clearing fillingState makes this block run once.
		if (fillingState && concreteMixerSlider.GetComponent<Slider> ().value == 100 && !donewithFilling) {


			donewithFilling = true;
			fillingState = false;
			concreteMixture.SetActive (false);
			Truck_Cement.GetComponent<Rigidbody>().isKinematic = true;
			PlayerPrefs.SetString ("Level2Part1", "done");
			StartCoroutine (delayed_levelComplete ());

		}
	
	}




	/// <summary>
	/// Buttons disappear at once; the dialog follows two seconds later.
	/// </summary>
	IEnumerator delayed_levelComplete ()
	{


		gsh.hide_all_game_play_buttons ();

		yield return new WaitForSeconds(2);

		gsh.level_complete_dailoug ();

	}


	public void level2_Part2 ()
	{

		donewithFilling = true;
		MixerTruck.GetComponent<Animator> ().enabled = true;
		Truck_Cement.GetComponent<Rigidbody>().isKinematic = true;
		gsh.secondaryDailoug ("Dump the concrete mixture on the construction site");
		destinationHelper.SetActive (true);
		concreteSolution_Slider.SetActive (true);
		parkingSpotFinal.SetActive (true);
		parkingSpot.SetActive (false);
		gsh.show_all_game_play_buttons ();


	}






	void OnTriggerEnter (Collider col)
	{
	
		if (col.transform.root.tag.Equals ("Destination_Helper")) {

			StartCoroutine (delayed_TurnOff (col.transform.gameObject));
		
		}

		if (col.transform.name.Equals ("Parking Spot Final")) {


			// Hides the spot's first child as soon as the truck arrives.
			col.transform.GetChild (0).gameObject.SetActive (false);
			pumperMachineryCamera.SetActive (true);
			gsh.turn_off_all_cameras ();
			GetComponent<Rigidbody>().isKinematic = true;
			gsh.hide_all_game_play_buttons (); 
			mixerPumpButton.SetActive (true);
			mixerBelt.GetComponent<Animator> ().enabled = true;
			// Moves the root of MixerTruck, copying the position and rotation of "Spawn Here"
			// through repeated scene searches.
			MixerTruck.transform.root.position = new Vector3 (GameObject.Find ("Spawn Here").transform.position.x, GameObject.Find ("Spawn Here").transform.position.y, GameObject.Find ("Spawn Here").transform.position.z);
			MixerTruck.transform.root.eulerAngles = new Vector3 (GameObject.Find ("Spawn Here").transform.eulerAngles.x, GameObject.Find ("Spawn Here").transform.eulerAngles.y , GameObject.Find ("Spawn Here").transform.eulerAngles.z);
			PlayerPrefs.SetString ("Level2Tasks", "done");



		}


	}

	IEnumerator delayed_TurnOff (GameObject helper)
	{


		yield return new WaitForSeconds (1.5f);
		helper.SetActive (false);


	}




	void OnTriggerStay (Collider col)
	{


		// Trigger-stay fires every physics step while overlapping, so this block reapplies the
		// same state each step.
		if (col.transform.name.Equals ("Parking Spot") && !donewithFilling) {

			col.transform.gameObject.GetComponent<MeshRenderer> ().material = green;
			col.transform.GetChild (0).gameObject.SetActive (false);
			concreteMixture.SetActive (true);
			concreteMixerSlider.SetActive (true);

			fillingState = true;
		
		}
	
	
	}

	void OnTriggerExit (Collider col)
	{

		if (col.transform.name.Equals ("Parking Spot") && !donewithFilling) {

			col.transform.gameObject.GetComponent<MeshRenderer> ().material = red;
			col.transform.GetChild (0).gameObject.SetActive (true);
			// Leaving hides the slider but keeps its value, so filling resumes from there on
			// return.
			concreteMixture.SetActive (false);
			concreteMixerSlider.SetActive (false);


			fillingState = false;

		}


	
	}



	public void displaySecondary_Objective (string objective)
	{

		gsh.secondaryDailoug (objective);

	}




	/// <summary>
	/// Releases every driving input so nothing stays held down.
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
