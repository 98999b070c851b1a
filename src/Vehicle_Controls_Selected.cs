using UnityEngine;

/// <summary>
/// Which vehicle the player drives. The camera settings point the main camera at that vehicle; the
/// digging flag is handed on to the excavator's controls, and hand_up follows the excavator's hand.
/// </summary>
public class Vehicle_Controls_Selected : MonoBehaviour {

	public bool using_escavatorControls;
	public bool using_dumper_truck;
	public bool using_roadRollerControls;
	public bool using_RoadPainter;
	public bool using_craneMachinery;
	public bool hand_up;
	public bool busDoorStatus;

	public GameObject escavator_escavateCamera;
	public GameObject mainCamera;
	public GameObject escavator, dumper_truck, road_roller, roadPainter;
	public ExcavatorControls excavatorControls;

	void Update () {
		if (excavatorControls != null) {
			excavatorControls.using_escavatorControls = using_escavatorControls;
			hand_up = excavatorControls.escavatorHandUp;
		}
	}

	public void escavator_EscavateControls_Initialize () {
		using_escavatorControls = true;
		escavator_escavateCamera.SetActive (true);
	}

	public void escavator_EscavateControls_Off () {
		using_escavatorControls = false;
		escavator_escavateCamera.SetActive (false);
	}

	public void escavator_camera_settings () {
		mainCamera.GetComponent<EVP.VehicleCameraController> ().target = escavator.transform;
	}

	public void dumper_truk_camera_settings () {
		mainCamera.GetComponent<EVP.VehicleCameraController> ().target = dumper_truck.transform;
	}

	public void road_roller_camera_settings () {
		mainCamera.GetComponent<EVP.VehicleCameraController> ().target = road_roller.transform;
	}

	public void roadPainter_camera_settings () {
		mainCamera.GetComponent<EVP.VehicleCameraController> ().target = roadPainter.transform;
	}

	// The bus door button: opens the door, and the next press closes it.
	public void busDoor_button_pressed () {
		busDoorStatus = !busDoorStatus;
	}
}
