using UnityEngine;
using System.Collections;

public class levelDialoge : MonoBehaviour {
	public GameObject b1, b2, b3;
	// Use this for initialization
	void Start () {
		StartCoroutine("delay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The waits add up, so buttons appear at 0.2, 0.6 and 1.2 seconds.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(0.2f);
		b1.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		b2.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		b3.SetActive(true);
	}
}
