/*
 * Plays one scripted level from start to finish. It resets the host, sets the loaded level and the
 * sound pref, and builds the scene through Level. It then alternates Host.Frame calls with clicks,
 * held keys and damage messages, printing a status line after each step. Say reads the shared game
 * field, so Build must run before the first Say.
 */
using UnityEngine;

/// <summary>
/// Plays one level as Unity would host it: builds the scene, runs frames, delivers clicks and keys
/// and prints what came back.
/// </summary>
public static class Program
{
	static GamePlayController game;

	public static void Main()
	{
		Host.Reset();
		Application.loadedLevel = 2;
		Application.loadedLevelName = "Stage1 Level2 Scene";
		PlayerPrefs.SetInt("Sound", 1);
		game = Level.Build();
		EnemyControllerTank tank = Level.AddTank();
		EnemyController soldier = Level.AddSoldier();
		// This first frame runs every Start, so the WaveController counts both Wave1 enemies here.
		Host.Frame();
		Say("level started");

		game.pauseButton.SendMessage("OnClick");
		Say("pause clicked");
		game.resumeButton.SendMessage("OnClick");
		Host.Frame();
		Say("resume clicked");

		// 425 frames of 0.02 s make 8.5 s, which covers the soldier's 3 s run only if resume has
		// set timeScale back to 1.
		Host.Frame(0.02f, 425);
		Say("8.5 s on: soldier at " + soldier.transform.position + " fired " + soldier.audio.played.Count + " shots, tank at " + tank.transform.position);

		Host.Hold(KeyCode.Escape, true);
		Host.Frame();
		Say("Escape pressed");
		Host.Frame(0.02f, 50);
		Say("Escape held 1 s more");
		Host.Frame(0.02f, 60);
		Host.Hold(KeyCode.Escape, false);
		Say("Escape held past 2 s");

		GameObject.Find("Head").SendMessage("GetDamage");
		Host.Frame();
		Say("soldier shot in the head: " + soldier.tag);

		tank.gameObject.SendMessage("GetDamageByRocket");
		Host.Frame();
		Say("tank hit by a rocket: " + tank.tag + ", fire " + tank.fireOnDestroy.activeSelf);

		if (game.waveController.levelUpPanel.activeSelf)
		{
			game.nextLevelButton.SendMessage("OnClick");
			Say("next level clicked: " + Host.log[Host.log.Count - 1]);
		}
	}

	static void Say(string step)
	{
		System.Console.WriteLine("> " + step + " | health " + game.player1DamageBar.sliderValue * 100 + ", timeScale " + Time.timeScale + ", pause panel " + game.pausePanel.activeSelf
			+ ", kills " + WaveController.TotalSoildersKilled + ", levelup " + game.waveController.levelup);
	}
}
