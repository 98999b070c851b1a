using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds a level's objects in code, as its scene would, on a fresh load with no saved progress.
/// </summary>
static class Scene
{
	public static void Load (string level)
	{
		Debug.unityLogger.logEnabled = false;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.LoadLevel (level);
		ConsoliAds.Instance.log.Clear ();
	}

	public static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.SetActive (active);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		return go;
	}

	/// <summary>
	/// A script on its own object, each unset GameObject field wired to an inactive object of the
	/// field's name; the test adds the components that a job reads.
	/// </summary>
	public static T Script<T> (string name) where T : MonoBehaviour, new()
	{
		T s = Obj (name).AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			if (f.FieldType == typeof (GameObject) && f.GetValue (s) == null)
				f.SetValue (s, Obj (f.Name, null, false));
		}
		return s;
	}

	public static Gameplay_Script_Handler Gameplay (string level)
	{
		Load (level);
		foreach (string sound in new[] { "Button Sound", "Level Complete Sound", "Level Fail Sound", "Rain", "ThunderStorm", "People Screaming", "LandSliding", "Dumper Dumping Sound", "Applying Paint Sound", "FireWorks" })
			Obj (sound).AddComponent<AudioSource> ();
		Gameplay_Script_Handler g = Script<Gameplay_Script_Handler> ("Gameplay_Script");
		foreach (GameObject dialog in new[] { g.objective_dailoug, g.secDialoug })
			Obj ("Text", Obj ("Panel", dialog)).AddComponent<Text> ();
		for (int i = 0; i < 5; i++)
			Obj ("Loading " + i, g.loadingScreenObject, false);
		foreach (GameObject b in new[] { g.gp_1, g.gp_2, g.gp_3, g.main_camera })
			b.SetActive (true);
		g.main_camera.AddComponent<EVP.VehicleCameraController> ();
		g.audio = new[] { Obj ("Listener").AddComponent<AudioListener> () };
		g.vcs = Script<Vehicle_Controls_Selected> ("Vehicle Controls");
		g.vcs.mainCamera = g.main_camera;
		return g;
	}

	/// <summary>Unity sends a trigger message to both objects, each with the other's collider.</summary>
	public static void Trigger (string message, GameObject a, GameObject b)
	{
		a.SendMessage (message, b.GetComponent<Collider> ());
		b.SendMessage (message, a.GetComponent<Collider> ());
	}

	/// <summary>A collider of the given name and tag, under an optional root.</summary>
	public static GameObject Body (string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = Obj (name, parent);
		go.tag = tag;
		go.AddComponent<BoxCollider> ();
		return go;
	}

	public static bool Playing (string sound)
	{
		return GameObject.Find (sound).GetComponent<AudioSource> ().isPlaying;
	}

	public static string TextOf (GameObject dialog)
	{
		return dialog.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text;
	}

	public static bool Shown (params GameObject[] objects)
	{
		foreach (GameObject go in objects) {
			if (!go.activeSelf)
				return false;
		}
		return true;
	}
}
