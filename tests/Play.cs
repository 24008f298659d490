using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host's scenes with a fresh save file, as a player starts the game.</summary>
static class Play
{
	static bool registered;

	public static void Start(string scene, int seed = 1)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		string prefs = Path.Combine(Path.GetTempPath(), "zt-prefs-" + System.Guid.NewGuid() + ".txt");
		Engine.Seed(seed);
		Engine.Boot(scene, prefs);
	}

	public static bool Shows(string text) => Engine.Shown.Any(d => d.Text == text);
	public static bool ShowsStart(string text) => Engine.Shown.Any(d => d.Text.StartsWith(text));
	public static void Tap(string text) => Assert.True(Engine.Tap(text), "nothing shows " + text);
	public static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

	/// <summary>The menu with the intro already seen, as on a second launch.</summary>
	public static void Menu()
	{
		Start("Menu");
		PlayerPrefs.SetInt("runTimes", 1);
		PlayerPrefs.SetString("INTRO", "SEEN");
		PlayerPrefs.SetFloat("VOLUME", 1);
		PlayerPrefs.SetString("TIMEMODE", "LOCKED");
		Engine.Frame();
	}
}
