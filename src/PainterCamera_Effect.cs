/*
 * The first time a Road Painter root enters, starts the button animation and freezes the painter.
 * The PlayerPrefs flag, which is 0 when unset, keeps this from ever happening again.
 */
using UnityEngine;

public class PainterCamera_Effect : MonoBehaviour {

	public GameObject buttonAni;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Road Painter" && PlayerPrefs.GetInt("painter_Tut") != 1)
		{
			buttonAni.GetComponent<Animator>().enabled = true;
			col.transform.root.GetComponent<Rigidbody>().isKinematic = true;
			PlayerPrefs.SetInt("painter_Tut",1);
		}
	}
}
