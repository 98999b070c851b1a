using UnityEngine;
using System.Collections;

public class objectiveDialoge : MonoBehaviour {
	public GameObject OkBtn;
	// Use this for initialization
	void Start () {
		StartCoroutine(delay());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The OK button shows one second after this object first starts.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(1.0f);
		OkBtn.SetActive(true);
	} 
}
