using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes as examples/Play builds them; points are pixels from the top-left.
static class Game
{
	public static void Load(int scene, string menu = "MainMenu")
	{
		PlayerLoop.quit = false;
		PlayerLoop.printed.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Mainmeu.isQuit = false;
		Scenes.Register(menu);
		Application.LoadLevel(scene);
		PlayerLoop.Frame();
	}

	// Starts a level and skips its cut-scene with the skip button.
	public static CanControlScript Drive(int scene = 2)
	{
		Load(scene);
		PlayerLoop.Run(5);
		Tap(10, 10);
		PlayerLoop.Run(0.04f);
		return Get<CanControlScript>("Bus");
	}

	public static void Touch(float x, float y, TouchPhase phase) { Program.Touch(x, y, phase); }

	public static void Tap(float x, float y)
	{
		Touch(x, y, TouchPhase.Began);
		Touch(x, y, TouchPhase.Ended);
	}

	public static void Key(KeyCode key) { Program.Key(key, 0); }

	public static void Hit(string name, string tag, bool trigger = false) { Program.Hit(GameObject.Find(name), tag, trigger); }

	// Two turns clockwise around the centre, away from the vertical.
	public static void Circle(float x, float y)
	{
		for (int a = 15; a <= 735; a += 30)
			Touch(x + 100 * (float)System.Math.Sin(a * System.Math.PI / 180), y - 100 * (float)System.Math.Cos(a * System.Math.PI / 180), TouchPhase.Moved);
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Drawn(string start) { return PlayerLoop.drawn.Any(l => l.StartsWith(start)); }

	public static bool Printed(string line) { return PlayerLoop.printed.Contains(line); }
}
