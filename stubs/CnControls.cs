// Stand-in for the on-screen joystick (CnControls): the host sets its values as a touch would.
using UnityEngine;

namespace CnControls
{
	public class VirtualAxis
	{
		public string Name;

		public VirtualAxis (string name)
		{
			Name = name;
		}
	}

	public class SimpleJoystick : MonoBehaviour
	{
		public VirtualAxis HorizintalAxis = new VirtualAxis ("Horizontal");
		public VirtualAxis VerticalAxis = new VirtualAxis ("Vertical");
		public float HorizintalAxis_Value, VerticalAxis_Value;
		public bool joystickPress_state;
	}
}
