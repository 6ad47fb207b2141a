// Stand-in for the hoMove waypoint mover plug-in: it follows no path here; Stop() stops it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public bool moving = true;

	public void Stop()
	{
		moving = false;
	}
}
