using UnityEngine;

/// <summary>
/// Turns its arrow toward the target every frame.
/// </summary>
public class Simple_Arrow_LookAt : MonoBehaviour {

	public Transform target;

	void Update () {
		transform.LookAt (target);
	}
}
