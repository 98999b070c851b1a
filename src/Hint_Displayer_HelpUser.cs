/*
 * Shows a hint button the first time a root tagged Mixer Truck enters, unless the saved
 * Level2Part1 value is "done". hintDisplay(1) opens the dialog and freezes the truck by making its
 * Rigidbody kinematic. hintDisplay(2) reverses this, and any other value does nothing.
 */
using UnityEngine;

public class Hint_Displayer_HelpUser : MonoBehaviour
{

	public GameObject hintButton;
	public GameObject Hint_dialoug;
	public GameObject truck;
	bool once;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.transform.root.tag == "Mixer Truck" && PlayerPrefs.GetString ("Level2Part1") != "done" && !once) {
			once = true;
			hintButton.SetActive (true);
		}
	}
	public void hintDisplay ( int action)
	{
		if (action == 1) {
			Hint_dialoug.SetActive (true);
			truck.GetComponent<Rigidbody>().isKinematic = true;
		}
		if (action == 2) {
			Hint_dialoug.SetActive (false);
			truck.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
}
