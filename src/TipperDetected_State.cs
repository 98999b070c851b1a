using UnityEngine;

/// <summary>
/// Named as a field type on the dump truck's parking script; it holds no state of its own.
/// </summary>
public class TipperDetected_State : MonoBehaviour {
}
