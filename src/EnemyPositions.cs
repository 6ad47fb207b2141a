/*
 * Marks this object's position with a white gizmo sphere of radius 1 in the Scene view.
 */
using UnityEngine;

public class EnemyPositions : MonoBehaviour
{
	void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
		Gizmos.DrawSphere(transform.position, 1f);
	}
}
