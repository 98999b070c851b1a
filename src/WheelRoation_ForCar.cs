using UnityEngine;

/// <summary>
/// Spins its wheel every frame unless stopRotation is set.
/// </summary>
public class WheelRoation_ForCar : MonoBehaviour {

	public bool stopRotation;
	public float rotationSpeed = 10f;

	void Update () {
		if (!stopRotation) {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x + rotationSpeed, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}
}
