using UnityEngine;

/// <summary>
/// Counts the level's kills; once every enemy tagged Wave1 at the start is killed, the level-up
/// panel shows and the game pauses.
/// </summary>
public class WaveController : MonoBehaviour
{
	public static int TotalSoildersKilled;
	public bool levelup;
	public GameObject levelUpPanel;
	private int totalSoilders;

	void Start()
	{
		TotalSoildersKilled=0;
		levelup=false;
		totalSoilders=GameObject.FindGameObjectsWithTag("Wave1").Length;
	}

	void Update()
	{
		if(!levelup&&TotalSoildersKilled>=totalSoilders)
		{
			levelup=true;
			levelUpPanel.SetActive(true);
			Time.timeScale=0;
		}
	}
}
