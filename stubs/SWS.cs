// Stand-in for the waypoint mover's script (SWS): enabling it starts the path; it has no path.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
	}
}
