/*
 * Fails the level when a vehicle with one of six root tags falls into this trigger. The follow
 * camera's target is cleared, then after two seconds the fail dialog is requested from the scene's
 * Gameplay_Script object. Each matching collider that enters starts its own delayed request.
 */
using UnityEngine;
using System.Collections;

public class LevelFail_FellDown : MonoBehaviour
{

	public GameObject mainCamera;
	void Start ()
	{
		if(mainCamera == null)
		{
			// Falls back to a scene lookup by name when no camera was assigned in the inspector.
			mainCamera = GameObject.Find("Main Camera");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag .Equals("Escavator") || col.transform.root.tag .Equals("Dump_Truck") || col.transform.root.tag .Equals("Mixer Truck") ||col.transform.root.tag .Equals("Pickup Bus") || col.transform.root.tag.Equals("Road Painter") ||col.transform.root.tag .Equals("Road Roller"))
		{
			if(mainCamera != null )mainCamera.GetComponent<EVP.VehicleCameraController> ().target = null;
			StartCoroutine(delayed_Fail());

		}
	}

	IEnumerator delayed_Fail()
	{
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
		
	}
}
