/*
 * Drives the intro and menu levels through the Play and Engine test helpers and checks what each
 * screen draws, which PlayerPrefs values change and which level is loaded. Each test begins with
 * Play.Start, Play.Menu or the Stats helper. It then moves time on with Engine.Frame and
 * Engine.Wait and acts through taps on named buttons, screen taps and the Escape key. Several
 * pairs of waits bracket a timed step, such as 9.9 then 0.2 seconds around a load, so moving that
 * delay breaks them. Engine.Shown is read as the list of drawn widgets with their kind, text and
 * rect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Launch_sets_the_intro_unseen_and_loads_the_menu_after_a_tenth_of_a_second()
	{
		Play.Start("0");
		// Written before the first frame, so the NOTSEEN read after it shows that launching
		// overwrites a stored SEEN rather than only filling a missing key.
		PlayerPrefs.SetString("INTRO", "SEEN");
		Engine.Frame();
		Assert.Equal("NOTSEEN", PlayerPrefs.GetString("INTRO"));
		Assert.Equal(0, Application.loadedLevel);
		// Still level 0 after one frame and level 1 after a further 0.1 seconds, which bounds the
		// delay before the menu loads.
		Engine.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Intro_blinks_until_a_tap_then_warns_and_shows_the_menu()
	{
		Play.Start("0");
		// On at 2.1 seconds and off one second later, so these two checks fix the blink's timing.
		Engine.Wait(2.1f);
		Assert.True(Play.Shows("Tap Anywhere To Start"));
		Engine.Wait(1f);
		Assert.False(Play.Shows("Tap Anywhere To Start"));
		// Defaults the launch wrote: full volume, Time Mode locked and this first run counted.
		Assert.Equal(1f, PlayerPrefs.GetFloat("VOLUME"));
		Assert.Equal("LOCKED", PlayerPrefs.GetString("TIMEMODE"));
		Assert.Equal(1, PlayerPrefs.GetInt("runTimes"));

		// 640 by 360 is the centre of the stub's 1280 by 720 screen.
		Engine.Tap(640, 360);
		Assert.True(Play.Shows("B E W A R E"));
		Assert.Equal("NOTSEEN", PlayerPrefs.GetString("INTRO"));
		// INTRO stays NOTSEEN during the warning and turns SEEN only once the 0.5 seconds are over
		// and the menu shows.
		Engine.Wait(0.5f);
		Assert.Equal("SEEN", PlayerPrefs.GetString("INTRO"));
		Assert.True(Play.Shows("Play") && Play.Shows("Stats") && Play.Shows("Options") && Play.Shows("Achievements"));
		Assert.Null(GameObject.Find("groundStagonesStop"));
		Assert.NotNull(GameObject.Find("backgroundFloor"));
		Assert.NotNull(GameObject.Find("camera2"));

		// Loading the menu level again counts a second run, so runTimes goes from 1 to 2.
		Application.LoadLevel("Menu");
		Engine.Wait(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("runTimes"));
		Assert.True(Play.Shows("Play"));
	}

	[Fact]
	public void Survival_starts_a_new_run_and_loads_after_the_tips_or_at_once_with_OK()
	{
		Play.Menu();
		// Nonzero values set first, so the reads after tapping Survival show that a new run resets
		// them.
		PlayerPrefs.SetInt("BESTKILLS", 9);
		PlayerPrefs.SetString("LOAD", "ON");
		PlayerPrefs.SetInt("LOADBUTTON", 1);
		Play.Tap("Play");
		Assert.True(Play.Shows("Game Mode"));
		Play.Tap("Survival");
		Assert.Equal(0, PlayerPrefs.GetInt("BESTKILLS"));
		Assert.Equal("OFF", PlayerPrefs.GetString("LOAD"));
		Assert.Equal(0, PlayerPrefs.GetInt("LOADBUTTON"));
		Assert.True(Play.Shows("Find the secret bonus!"));
		// Still level 1 at 9.9 seconds and level 2 at 10.1, so the tips screen hands over within
		// that window.
		Engine.Wait(9.9f);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Wait(0.2f);
		Assert.Equal(2, Application.loadedLevel);

		Play.Menu();
		Play.Tap("Play");
		Play.Tap("Survival");
		// OK I AM READY loads the survival level at once, with no wait.
		Play.Tap("OK I AM READY");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Load_acts_only_with_a_save_and_Time_Mode_is_inert_while_locked()
	{
		Play.Menu();
		Play.Tap("Play");
		// The louketo label shows while Time Mode is locked and is absent in the unlocked test
		// below.
		Assert.True(Play.Shows("louketo"));
		Play.Tap("Time Mode");
		// Without LOADBUTTON, Time Mode and Load leave the Game Mode screen open; LOAD reads ""
		// because the stub's GetString gives "" for a key never written.
		Play.Tap("Load");
		Assert.True(Play.Shows("Game Mode"));
		Assert.Equal("", PlayerPrefs.GetString("LOAD"));
		Play.Tap("Back");
		Assert.True(Play.Shows("Play") && !Play.Shows("Game Mode"));

		// With LOADBUTTON at 1, Load writes LOAD as ON and shows its loading screen.
		PlayerPrefs.SetInt("LOADBUTTON", 1);
		Play.Tap("Play");
		Play.Tap("Load");
		Assert.Equal("ON", PlayerPrefs.GetString("LOAD"));
		Assert.True(Play.Shows("Survival is L o a d i n g..."));
		Play.Tap("OK I AM READY");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Time_Mode_once_unlocked_loads_the_room_after_its_loading_screen()
	{
		Play.Menu();
		PlayerPrefs.SetString("TIMEMODE", "UNLOCKED");
		Play.Tap("Play");
		Assert.False(Play.Shows("louketo"));
		Play.Tap("Time Mode");
		Assert.True(Play.Shows("Time Mode is L o a d i n g..."));
		// Once unlocked, Time Mode loads level 3 within 5.2 seconds.
		Engine.Wait(5.2f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Stats_show_the_current_state_and_The_End_Scores_only_after_a_finished_mission()
	{
		Play.Start("Menu");
		PlayerPrefs.SetString("INTRO", "SEEN");
		PlayerPrefs.SetInt("runTimes", 1);
		PlayerPrefs.SetInt("BESTWAVES", 3);
		PlayerPrefs.SetInt("BESTKILLS", 12);
		PlayerPrefs.SetInt("BESTHEADSHOTS", 4);
		// 87.6 is shown as Accuracy : 88%, a whole percent rounded up from .6.
		PlayerPrefs.SetFloat("BESTEUSTOXIA", 87.6f);
		// 125.4 seconds is 2 minutes and 5.4 seconds, drawn as 02' 05,04'' with the tenth written
		// as two digits after the comma.
		PlayerPrefs.SetFloat("WAVESTIME", 125.4f);
		Engine.Frame();
		Play.Tap("Stats");
		// With no finished mission The End Scores is a label, and it becomes a button once
		// theEndTimes is 1.
		Assert.Contains(Engine.Shown, d => d.Kind == "Label" && d.Text == "The End Scores");
		Play.Tap("Survival Current State");
		Assert.True(Play.Shows("Wave : 3") && Play.Shows("Dead Undeads : 12") && Play.Shows("Headshots : 4") && Play.Shows("Accuracy : 88%"));
		Assert.True(Play.Shows("Time : 02' 05,04''"));
		// The first Back returns to Stats and the second to the main menu.
		Play.Tap("Back");
		Play.Tap("Back");
		Assert.True(Play.Shows("Play"));

		PlayerPrefs.SetInt("theEndTimes", 1);
		Play.Tap("Stats");
		Assert.Contains(Engine.Shown, d => d.Kind == "Button" && d.Text == "The End Scores");
	}

	/// <summary>
	/// Opens Stats on the menu level with the given finished-mission count and both stored times,
	/// all written before the first frame.
	/// </summary>
	static void Stats(int finished, float time, float endTime)
	{
		Play.Start("Menu");
		PlayerPrefs.SetString("INTRO", "SEEN");
		PlayerPrefs.SetInt("runTimes", 1);
		PlayerPrefs.SetInt("theEndTimes", finished);
		PlayerPrefs.SetFloat("WAVESTIME", time);
		PlayerPrefs.SetFloat("theEndWAVESTIME", endTime);
		Engine.Frame();
		Play.Tap("Stats");
	}

	[Fact]
	public void Times_show_whole_minutes_seconds_and_tenths()
	{
		// 150 seconds gives 02' 30,00''; 59.75 gives 00' 59,07'' because the tenth is cut to 7,
		// not rounded to 8.
		Stats(1, 150, 59.75f);
		Play.Tap("Survival Current State");
		Assert.True(Play.Shows("Time : 02' 30,00''"));
		Play.Tap("Back");
		Play.Tap("The End Scores");
		Assert.True(Play.Shows("Time:00' 59,07''"));
	}

	[Fact]
	public void The_End_Scores_show_one_row_per_finished_mission()
	{
		Stats(2, 0, 0);
		Play.Tap("The End Scores");
		// One numbered row per finished mission: theEndTimes 2 draws 1. and 2. but no 3.
		Assert.True(Play.Shows("1.") && Play.Shows("2."));
		Assert.False(Play.Shows("3."));
	}

	/// <summary>Back to the menu, then Stats -> Time Mode Scores; the best time shown there, if any.</summary>
	static string TimeModeBest()
	{
		Application.LoadLevel("Menu");
		Engine.Wait(0.1f);
		Play.Tap("Stats");
		Play.Tap("Time Mode Scores");
		Assert.True(Play.Shows("Time Mode Scores") && !Play.Shows("Statistics"));
		// Null when no Best line is drawn, which the callers take as no stored time.
		return Engine.Shown.FirstOrDefault(d => d.Text.StartsWith("Best : "))?.Text;
	}

	[Fact]
	public void Time_Mode_Scores_show_the_best_time_once_a_run_has_stored_one()
	{
		Play.Menu();
		// Neither a fresh menu nor a survival level left without further play stores a best time.
		Assert.Null(TimeModeBest());
		Application.LoadLevel("SurvivalRoom");
		Engine.Wait(0.1f);
		Assert.Null(TimeModeBest());

		Application.LoadLevel("SurvivalRoom");
		Engine.Wait(0.1f);
		// After every notebook-tagged object is destroyed and 0.6 seconds pass, a best between 0.5
		// and 2 seconds is stored and shown to one decimal, for example 0.68 as 0.7.
		foreach (var book in GameObject.FindGameObjectsWithTag("notebook")) Object.Destroy(book);
		Engine.Wait(0.6f);
		float best = PlayerPrefs.GetFloat("best");
		Assert.InRange(best, 0.5f, 2f);
		Assert.Equal("Best : " + Mathf.Round(best * 10) / 10, TimeModeBest());
		Play.Tap("Back");
		Assert.True(Play.Shows("Statistics") && Play.Shows("Time Mode Scores"));
	}

	[Fact]
	public void Options_mute_and_unmute_store_the_volume_and_move_the_tick()
	{
		Play.Menu();
		Play.Tap("Options");
		// Rect.y is compared exactly with the stub screen height 720 times the fraction, 0.53 with
		// sound on and 0.28 muted, so the tick must be placed with that same float product.
		Assert.Contains(Engine.Shown, d => d.Text == "okTick" && d.Rect.y == 720 * 0.53f);
		Play.Tap("Mute");
		Assert.Equal(0f, PlayerPrefs.GetFloat("VOLUME"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains(Engine.Shown, d => d.Text == "okTick" && d.Rect.y == 720 * 0.28f);
		Play.Tap("Unmute");
		Assert.Equal(1f, PlayerPrefs.GetFloat("VOLUME"));
		// Mute sets AudioListener.volume at once, but Unmute reaches it only after a further
		// frame.
		Engine.Frame();
		Assert.Equal(1f, AudioListener.volume);
		Play.Tap("Back");
		Assert.True(Play.Shows("Play"));
	}

	[Fact]
	public void Achievements_ask_to_finish_Survival_first_and_vanish_after_a_finished_mission()
	{
		Play.Menu();
		Play.Tap("Achievements");
		Assert.True(Play.Shows("You have to finish") && Play.Shows("'Survival' first."));
		Assert.False(Play.Shows("Play"));
		Play.Tap("OK");
		Assert.True(Play.Shows("Play"));
		// Once a mission is finished, the Achievements button is gone from the next frame on.
		PlayerPrefs.SetInt("theEndTimes", 1);
		Engine.Frame();
		Assert.False(Play.Shows("Achievements"));
	}

	[Fact]
	public void Escape_asks_to_quit_Stay_goes_back_and_Run_quits()
	{
		Play.Menu();
		// Set to 5 so that the 0 read after quitting shows that Run resets it.
		PlayerPrefs.SetInt("actionTimes", 5);
		Engine.Key(KeyCode.Escape);
		Assert.True(Play.Shows("Dont Be Afraid") && Play.Shows("You Are Not Alone"));
		Play.Tap("Stay");
		Assert.True(Play.Shows("Play"));
		Assert.False(Engine.Quitted);
		// The second Escape closes the quit dialog that the first one opened.
		Engine.Key(KeyCode.Escape);
		Engine.Key(KeyCode.Escape);
		Assert.True(Play.Shows("Play") && !Play.Shows("Dont Be Afraid"));
		Engine.Key(KeyCode.Escape);
		Play.Tap("Run");
		Assert.True(Engine.Quitted);
		// Run quits and also resets INTRO and actionTimes for the next launch.
		Assert.Equal("NOTSEEN", PlayerPrefs.GetString("INTRO"));
		Assert.Equal(0, PlayerPrefs.GetInt("actionTimes"));
	}

	[Fact]
	public void Drops_splash_on_the_Cube_with_a_drip_sound_and_the_menu_camera_turns()
	{
		Play.Start("Menu");
		Engine.Frame();
		var cube = GameObject.Find("Cube");
		float floor = cube.transform.position.y;
		bool splashed = false, dripped = false;
		// Over 60 frames at least one Splash clone must appear and the Cube's drip sound must play
		// at least once.
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			splashed |= GameObject.Find("Splash(Clone)") != null;
			dripped |= cube.audio.isPlaying;
		}
		Assert.True(splashed && dripped);
		Assert.Null(GameObject.Find("Blood(Clone)"));
		Assert.Null(GameObject.Find("Splash(Clone)"));
		// By the end every Splash clone is gone and the Cube stands 0.1 above where it began, then
		// 0.2 after 3.5 more seconds, checked to 3 decimals.
		Assert.Equal(floor + 0.1f, cube.transform.position.y, 3);
		Engine.Wait(3.5f);
		Assert.Equal(floor + 0.2f, cube.transform.position.y, 3);

		Engine.Tap(640, 360);
		Engine.Wait(1);
		var camera2 = GameObject.Find("camera2").transform;
		float yaw = camera2.eulerAngles.y;
		Engine.Wait(1);
		// After the tap the menu camera turns 10 degrees about y per second; precision 0 compares
		// whole degrees.
		Assert.Equal(yaw + 10, camera2.eulerAngles.y, 0);
	}
}
