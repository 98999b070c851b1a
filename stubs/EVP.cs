// Stand-in for the vehicle-physics package's scripts (EVP): the touch buttons' held states and
// the camera's target. No physics.
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public bool accelerator, reverse, brake, leftTurn, rightTurn;

		public void brake_down () { brake = true; }
		public void accelerator_up () { accelerator = false; }
		public void reverse_up () { reverse = false; }
		public void brake_up () { brake = false; }
		public void leftTurn_up () { leftTurn = false; }
		public void rightTurn_up () { rightTurn = false; }
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
	}
}
