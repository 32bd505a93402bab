/*
 * Replays player actions read from standard input, one command a line, against the game's scenes.
 * Main registers the scenes, loads scene 0 and runs one frame, then hands each line's words to
 * Play. Touches and keys are set on Input and advance PlayerLoop frame by frame, with Frames
 * turning seconds into fixed steps. The other commands reach live objects through Find and read or
 * write their members by reflection. An unreadable line or an exception prints one message, and
 * reading goes on until PlayerLoop.quit or end of input.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: loads scene 0, then plays the commands read from standard input, one a line.
public static class Program
{
	static void Main(string[] args)
	{
		// Sets both the default and the current culture, so number parsing and printing anywhere
		// in the game use a dot as decimal separator on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The first argument names the menu script class that scene 1 builds.
		Scenes.Register(args.Length > 0 ? args[0] : "MainMenu");
		Application.LoadLevel(0);
		PlayerLoop.Frame();
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			// Repeated spaces give no empty words, and a blank line gives none at all, which the
			// check below skips.
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (w.Length > 0 && !Play(w))
					Console.WriteLine("cannot read: " + line);
			}
			catch (FormatException)
			{
				// F throws FormatException on a non-numeric argument, reported like an unknown
				// command.
				Console.WriteLine("cannot read: " + line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// With a fixedDeltaTime of 0.02, 0.5 seconds gives 25 frames; 0 or 0.005 rounds to 0 and is
	/// raised to 1.
	/// </summary>
	static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)); }

	// One frame with the finger at x, y (pixels from the top-left).
	public static void Touch(float x, float y, TouchPhase phase)
	{
		// Flips y to Input's y-up pixels: on a screen 720 high, y 100 becomes 620.
		Input.SetTouch(new Vector2(x, Screen.height - y), phase);
		PlayerLoop.Frame();
	}

	// The key held for that many seconds (one frame at least), then a frame with it released.
	public static void Key(KeyCode key, float seconds)
	{
		Input.SetKey(key, true);
		for (int i = Frames(seconds); i > 0; i--)
			PlayerLoop.Frame();
		Input.SetKey(key, false);
		PlayerLoop.Frame();
	}

	// The target gets OnCollisionEnter, or OnTriggerEnter, from a new object with that tag.
	public static void Hit(GameObject target, string tag, bool trigger)
	{
		GameObject other = new GameObject("other") { tag = tag };
		Collider collider = other.AddComponent<Collider>();
		if (trigger)
			target.SendMessage("OnTriggerEnter", collider);
		else
			target.SendMessage("OnCollisionEnter", new Collision(other));
	}

	static bool Play(string[] w)
	{
		// The key joins command and word count, so "tap 10 20" matches "tap3"; a wrong count falls
		// through to the checks below and returns false.
		switch (w[0] + w.Length)
		{
			case "tap3":
				Touch(F(w[1]), F(w[2]), TouchPhase.Began);
				Touch(F(w[1]), F(w[2]), TouchPhase.Ended);
				return true;
			case "hold4":
				Touch(F(w[1]), F(w[2]), TouchPhase.Began);
				for (int i = Frames(F(w[3])); i > 0; i--)
					Touch(F(w[1]), F(w[2]), TouchPhase.Stationary);
				Touch(F(w[1]), F(w[2]), TouchPhase.Ended);
				return true;
			case "drag6":
				Touch(F(w[1]), F(w[2]), TouchPhase.Began);
				int n = Frames(F(w[5]));
				for (int i = 1; i <= n; i++)
					Touch(F(w[1]) + (F(w[3]) - F(w[1])) * i / n, F(w[2]) + (F(w[4]) - F(w[2])) * i / n, TouchPhase.Moved);
				Touch(F(w[3]), F(w[4]), TouchPhase.Ended);
				return true;
			case "key2":
			case "key3":
				KeyCode key;
				if (!Enum.TryParse(w[1], out key))
					return false;
				// Without a duration, Key gets 0 and holds the key one frame.
				Key(key, w.Length > 2 ? F(w[2]) : 0);
				return true;
			case "wait2":
				PlayerLoop.Run(F(w[1]));
				return true;
			case "collide3":
			case "trigger3":
				Hit(Find(w[1]), w[2], w[0] == "trigger");
				return true;
			case "show1":
				PlayerLoop.drawn.ForEach(Console.WriteLine);
				return true;
			case "prefs1":
				PlayerPrefs.Lines().ForEach(Console.WriteLine);
				return true;
		}
		if (w[0] == "inspect" && w.Length >= 2)
		{
			// The name words are joined back, so names with spaces such as "Main Camera" work.
			foreach (Component c in Find(string.Join(" ", w.Skip(1))).GetComponents())
				foreach (MemberInfo m in Members(c))
					Console.WriteLine(c.GetType().Name + "." + m.Name + " = " + Show(Get(c, m)));
			return true;
		}
		if (w[0] == "set" && w.Length >= 4)
		{
			string text = string.Join(" ", w.Skip(3));
			foreach (Component c in Find(w[1]).GetComponents())
				foreach (MemberInfo m in Members(c).Where(m => m.Name == w[2]))
				{
					// Only the first match, on the first component that has it, is set before
					// returning.
					Set(c, m, Parse(m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType, text));
					return true;
				}
			// Thrown when no component has the member; Main prints it as an error line.
			throw new Exception("no member " + w[2] + " on " + w[1]);
		}
		return false;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new Exception("no active object " + name);
		return go;
	}

	// Public fields and properties of a component, less those that every component has.
	static MemberInfo[] Members(Component c)
	{
		// Drops indexers and anything declared on Component or Object, but keeps members such as
		// Behaviour.enabled.
		return c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => (m is FieldInfo || m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0)
				&& m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
			.ToArray();
	}

	static object Get(Component c, MemberInfo m)
	{
		return m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c);
	}

	static void Set(Component c, MemberInfo m, object value)
	{
		if (m is FieldInfo) ((FieldInfo)m).SetValue(c, value); else ((PropertyInfo)m).SetValue(c, value);
	}

	static string Show(object value)
	{
		// Up to three decimals: 1.23456 shows as 1.235 and 2.0 as 2.
		if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString();
	}

	static object Parse(Type type, string text)
	{
		// Vector3 and Color take comma-separated numbers such as "1,0,0"; Color gets alpha 1 from
		// its constructor's default, and fewer than three numbers throws.
		float[] v = type == typeof(Vector3) || type == typeof(Color) ? text.Split(',').Select(F).ToArray() : null;
		if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
		if (type == typeof(Color)) return new Color(v[0], v[1], v[2]);
		// Everything else goes through Convert, such as "5" for an int or "true" for a bool.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
