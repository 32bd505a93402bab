// Stand-in for the Unity engine (UnityEngine), which cannot run here: the frame loop, scenes,
// time, screen and application, plus the host side that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// The host's scene builders by build index.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		// Every draw of the last frame, one line each.
		public static readonly List<string> drawn = new List<string>();
		// Every line the game printed.
		public static readonly List<string> printed = new List<string>();
		public static bool quit;
		public static int frameCount;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static Behaviour current;
		static int pendingLevel = -1;
		static bool inFrame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Pending
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly IEnumerator routine;
			public double due;
			public int frame;
			public Pending(MonoBehaviour owner, string method, IEnumerator routine, double due)
			{
				this.owner = owner; this.method = method; this.routine = routine; this.due = due;
			}
		}

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		// Calls a (private) method by name when the component's type has it.
		internal static void Call(Component c, string name, object arg = null)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Load(int level)
		{
			if (inFrame) { pendingLevel = level; return; }
			Action build;
			if (!scenes.TryGetValue(level, out build))
			{
				Print("no scene " + level);
				return;
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			GUI.hotOwner = null;
			Application.loadedLevel = level;
			Print("scene " + level);
			build();
		}

		static bool Live(Behaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step(Pending p)
		{
			if (!p.routine.MoveNext()) return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = Time.now + (wait == null ? 0 : wait.seconds);
			p.frame = frameCount;
			routines.Add(p);
		}

		public static void Frame()
		{
			inFrame = true;
			frameCount++;
			// Unlike Unity, which measures the real time between frames, this stub advances each
			// frame by exactly fixedDeltaTime times timeScale, so every frame lasts 0.02 s of game
			// time and a timeScale of 0 freezes Time.time.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.now += Time.deltaTime;
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
				{
					if (c is Behaviour) all.Add((Behaviour)c);
					if (c is Rigidbody) ((Rigidbody)c).force = Vector3.zero;
				}
			foreach (Behaviour b in all)
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			// Unity may run FixedUpdate zero or several times in one frame; this stub runs it
			// exactly once per frame while timeScale is above 0.
			if (Time.timeScale > 0) Each(all, "FixedUpdate");
			Each(all, "Update");
			foreach (Pending p in invokes.ToArray())
				if (Time.now >= p.due - 1e-6 && invokes.Remove(p)) Call(p.owner, p.method);
			foreach (Pending p in routines.ToArray())
				if (p.frame < frameCount && Time.now >= p.due - 1e-6 && routines.Remove(p)) Step(p);
			Each(all, "LateUpdate");
			drawn.Clear();
			foreach (Behaviour b in all)
				if (b.started && Live(b)) { current = b; GUI.controlId = 0; Call(b, "OnGUI"); }
			current = null;
			foreach (GameObject o in objects)
			{
				GUITexture t = o.GetComponent<GUITexture>();
				if (t != null && o.activeInHierarchy)
					drawn.Add("guitexture " + o.name + " " + new Rect(t.pixelInset.x, Screen.height - t.pixelInset.y - t.pixelInset.height, t.pixelInset.width, t.pixelInset.height));
			}
			if (Input.GetMouseButtonUp(0)) GUI.hotOwner = null;
			Input.EndFrame();
			inFrame = false;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static void Each(List<Behaviour> all, string method)
		{
			foreach (Behaviour b in all)
				if (b.started && Live(b)) Call(b, method);
		}

		// Runs frames for that many unscaled seconds, or until the game quits.
		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)); i > 0 && !quit; i--)
				Frame();
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Unity averages deltaTime over recent frames; this stub returns the last deltaTime
		/// unchanged.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)now; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { PlayerLoop.Load(index); }
		public static void OpenURL(string url) { PlayerLoop.Print("open " + url); }
		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.quit = true;
			PlayerLoop.Print("quit");
		}
		/// <summary>
		/// superSize is ignored and no file is written, unlike Unity, which saves the capture to
		/// that file.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) { PlayerLoop.Print("screenshot " + filename); }
	}

	public enum AndroidActivityIndicatorStyle { Large, Small }

	// No device: the activity indicator is printed.
	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) { style = s; }
		public static void StartActivityIndicator() { PlayerLoop.Print("activity indicator " + style); }
	}
}
