/*
 * Draws the same white gizmo sphere of radius 1 at this object's position in the Scene view.
 */
using UnityEngine;

public class EnemyPositionsMain : MonoBehaviour
{

	void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
		Gizmos.DrawSphere(transform.position, 1f);
	}
}
