// The start: does Unity's part for one level, Level12. It loads the level, builds the level's
// objects and wires their fields as the scene would, runs frames, delivers the player's triggers
// and button presses, and prints what the game's own code computed through to the level's end.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.SetActive (active);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		return go;
	}

	// Unity sends a trigger message to both objects, each with the other's collider.
	static void Trigger (string message, GameObject a, GameObject b)
	{
		a.SendMessage (message, b.GetComponent<Collider> ());
		b.SendMessage (message, a.GetComponent<Collider> ());
	}

	static void Main ()
	{
		Debug.unityLogger.logEnabled = false;
		PlayerPrefs.SetInt ("already_level_unlocked", 11);
		PlayerPrefs.SetInt ("unlockLevel", 12);
		Application.LoadLevel ("Level12");

		foreach (string sound in new[] { "Button Sound", "Level Complete Sound", "Level Fail Sound" })
			Make (sound).AddComponent<AudioSource> ();

		Gameplay_Script_Handler gsh = Make ("Gameplay_Script").AddComponent<Gameplay_Script_Handler> ();
		gsh.displayObjectiveDialoug = true;
		gsh.objective_dailoug = Make ("Objective Dialog", null, false);
		Text objective = Make ("Text", Make ("Panel", gsh.objective_dailoug)).AddComponent<Text> ();
		gsh.loadingScreenObject = Make ("Loading Screen", null, false);
		for (int i = 0; i < 5; i++)
			Make ("Loading " + i, gsh.loadingScreenObject, false);
		gsh.gp_1 = Make ("Steering");
		gsh.gp_2 = Make ("Pedals");
		gsh.gp_3 = Make ("Camera Button");
		gsh.level_complete = Make ("Level Complete Dialog", null, false);
		gsh.level_fail = Make ("Level Fail Dialog", null, false);

		GameObject truck = Make ("Dump Truck");
		truck.AddComponent<BoxCollider> ();
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<EVP.VehicleStandardInput> ();
		Detecting_Road_Collider_Under tar = truck.AddComponent<Detecting_Road_Collider_Under> ();
		tar.hint_1stPart = Make ("Hint 1st Part");
		tar.hint_2ndPart = Make ("Hint 2nd Part", null, false);
		tar.finalParking = Make ("Parking Spot Final", null, false);
		tar.finalParking.AddComponent<BoxCollider> ();
		tar.finalParking.AddComponent<MeshRenderer> ();
		Make ("Arrow", tar.finalParking);
		Parking_Truck parking = truck.AddComponent<Parking_Truck> ();
		parking.levelNumber_12 = true;
		parking.green = new Material ();
		parking.gsh = gsh;
		parking.levelCompleteCamera = Make ("Level Complete Camera", null, false);

		GameObject[] patches = { Make ("Road Tar Patch"), Make ("Road Tar Patch final") };
		foreach (GameObject patch in patches) {
			patch.tag = "Road Tar Patch";
			patch.AddComponent<BoxCollider> ();
			patch.AddComponent<MeshRenderer> ();
			Make ("Tarred", patch).AddComponent<MeshRenderer> ().enabled = false;
		}

		PlayerLoop.Run (1.1f);
		Console.WriteLine ("Level loaded: " + Application.loadedLevelName);
		Console.WriteLine ("Objective: " + objective.text);
		gsh.Ok_dailoug_pressed ();
		PlayerLoop.Run (2.1f);
		Console.WriteLine ("OK pressed; gameplay buttons shown: " + gsh.gp_1.activeSelf);

		foreach (GameObject patch in patches) {
			Trigger ("OnTriggerEnter", truck, patch);
			PlayerLoop.Run (0.5f);
			Trigger ("OnTriggerExit", truck, patch);
			Console.WriteLine ("Drove over " + patch.name + "; tarred: " + patch.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled);
		}
		Console.WriteLine ("Final parking spot shown: " + tar.finalParking.activeSelf);

		Trigger ("OnTriggerEnter", truck, tar.finalParking);
		Console.WriteLine ("Parked; brake held: " + truck.GetComponent<EVP.VehicleStandardInput> ().brake);
		PlayerLoop.Run (2.1f);
		Console.WriteLine ("Level complete dialog shown: " + gsh.level_complete.activeSelf);
		Console.WriteLine ("Saved progress: unlockLevel " + PlayerPrefs.GetInt ("unlockLevel") + ", already_level_unlocked " + PlayerPrefs.GetInt ("already_level_unlocked"));
		Console.WriteLine ("Ads asked for: " + string.Join (", ", ConsoliAds.Instance.log));
	}
}
