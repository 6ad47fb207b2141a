using UnityEngine;

/// <summary>
/// Sits on a helicopter and names the soldier it carries.
/// </summary>
public class HeliEnemyCont : MonoBehaviour
{
	public GameObject enemy;
}
