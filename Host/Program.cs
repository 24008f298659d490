// The host: plays Unity's part for the game's scripts on the engine stand-in. It starts at scene 0
// (or at a scene named on the command line), reads one command a line and prints the screen (what
// the GUI drew) after each, with the new log lines on standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		Engine.Boot(args.Length > 0 ? args[0] : "0");
		Engine.Frame();
		int logged = Show(0);
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				switch (w[0])
				{
					case "wait": Engine.Wait(F(w[1])); break;
					case "tap":
						if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) Engine.Tap(x, F(w[2]));
						else if (!Engine.Tap(string.Join(" ", w.Skip(1)))) Console.WriteLine("nothing on the screen shows that");
						break;
					case "hold": Engine.Hold(F(w[1]), F(w[2]), F(w[3])); break;
					case "key": Engine.Key(Enum.Parse<KeyCode>(w[1], true)); break;
					case "look": Engine.Look(F(w[1]), F(w[2])); Engine.Frame(); break;
					case "screen": break;
					case "quit": return 0;
					default: Console.WriteLine("commands: wait SECONDS, tap X Y, tap TEXT, hold X Y SECONDS, key Escape, look YAW PITCH, screen, quit"); break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
			logged = Show(logged);
		}
		if (Engine.Quitted) Console.WriteLine("(the game quit)");
		return 0;
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static int Show(int logged)
	{
		Console.WriteLine($"--- {Application.loadedLevel} t={Time.time:0.00}s");
		foreach (var d in Engine.Shown) Console.WriteLine(d);
		for (int i = logged; i < Engine.Log.Count; i++)
		{
			int n = 1;
			while (i + n < Engine.Log.Count && Engine.Log[i + n] == Engine.Log[i]) n++;
			Console.Error.WriteLine(n > 1 ? $"log: {Engine.Log[i]} (x{n})" : "log: " + Engine.Log[i]);
			i += n - 1;
		}
		return Engine.Log.Count;
	}
}
