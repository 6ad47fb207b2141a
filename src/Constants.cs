/*
 * Copies StageNo and LevelNo from PlayerPrefs into static fields, storing 1 first for any key that
 * reads 0, so a missing key starts at 1.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{

	public static int StageNo = 1;
	public static int LevelNo = 1;

	public static void SetStageAndLevelNumber()
	{
		if(PlayerPrefs.GetInt("StageNo") == 0)
		{
			PlayerPrefs.SetInt("StageNo", 1);
			StageNo = PlayerPrefs.GetInt("StageNo");
		}
		else
		{
			StageNo = PlayerPrefs.GetInt("StageNo");
		}

		if(PlayerPrefs.GetInt("LevelNo") == 0)
		{
			PlayerPrefs.SetInt("LevelNo", 1);
			
			LevelNo = PlayerPrefs.GetInt("LevelNo");
		}
		else
		{
			LevelNo = PlayerPrefs.GetInt("LevelNo");
		}
	}
}
