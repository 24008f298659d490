using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host's scenes with a fresh save file, as a player starts the game.</summary>
static class Play
{
	static bool registered;

	public static void Start(string scene)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		string prefs = Path.Combine(Path.GetTempPath(), "game-prefs-" + System.Guid.NewGuid() + ".txt");
		Engine.Seed(1);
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

/// <summary>The Survival mission, driven as a player would: phone turns, taps, waiting.</summary>
static class Mission
{
	public static readonly Vector3 Eye = new Vector3(0, 5, 0);

	/// <summary>A new run (or a Load run) of the mission after a first menu start.</summary>
	public static Survival Start(bool load = false, int wave = 1, System.Action setup = null)
	{
		Play.Start("Survival");
		PlayerPrefs.SetInt("runTimes", 1);
		PlayerPrefs.SetFloat("VOLUME", 1);
		PlayerPrefs.SetString("LOAD", load ? "ON" : "OFF");
		if (load) PlayerPrefs.SetInt("waveSpawn", wave);
		setup?.Invoke();
		Engine.Frame();
		return Survival;
	}

	public static Survival Survival => Play.Find<Survival>("Camera");
	public static InventoryGUI Inventory => Play.Find<InventoryGUI>("Camera");
	public static Player Player => Play.Find<Player>("Player");
	public static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("enemy");

	public static void Aim(Vector3 at) => Aim(Eye, at);
	public static void Aim(Vector3 eye, Vector3 at)
	{
		Vector3 d = at - eye;
		Engine.Look(Mathf.Atan2(d.x, d.z) * 180 / 3.14159265f, -Mathf.Atan2(d.y, (float)System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / 3.14159265f);
		Engine.Frame();
	}

	public static void Fire() => Engine.Tap(1190, 630);

	/// <summary>Sets the saved bonus flags of a Load run, so that only the rewards named stay to come.</summary>
	public static void Rewarded(params string[] except)
	{
		foreach (var b in new[] { "bonus5", "bonus10", "bonus15", "bonus20", "bonus25", "bonus30", "bonus35", "bonus40", "bonus45", "bonus50", "bonus60", "bonus70", "bonus80", "bonus90", "bonus100", "bonusLIFE", "bonus117", "bonus118" })
			PlayerPrefsX.SetBool(b, !except.Contains(b));
	}

	/// <summary>A zombie of this prefab placed where the mission would spawn one.</summary>
	public static GameObject Zombie(GameObject prefab, Vector3 at) => (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);

	/// <summary>Opens the weapon bar and taps the weapon's icon.</summary>
	public static void Choose(string icon)
	{
		Play.Tap("gunsMainButton");
		Play.Tap(icon);
	}
}
