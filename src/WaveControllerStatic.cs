using UnityEngine;

/// <summary>
/// Counters of the helicopter and boat level, where soldiers are created while it runs.
/// </summary>
public class WaveControllerStatic : MonoBehaviour
{
	public static int TotalSoildersKilled;
	public static int TotalSoildersCreated;
}
