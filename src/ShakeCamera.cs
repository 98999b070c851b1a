using UnityEngine;

/// <summary>
/// Shakes its camera around the position it had when first enabled, for as long as it is enabled.
/// </summary>
public class ShakeCamera : MonoBehaviour {

	public float shakeAmount = 0.1f;
	Vector3 originalPosition;

	void Start () {
		originalPosition = transform.position;
	}

	void Update () {
		shakeAmount = -shakeAmount;
		transform.position = new Vector3 (originalPosition.x + shakeAmount, originalPosition.y, originalPosition.z);
	}
}
