// Stand-in for the Unity engine (UnityEngine), which cannot run here: input that the host sets
// frame by frame (held keys and one touch, which the mouse follows as on a phone), PlayerPrefs
// kept in PlayerPrefs.txt, and the GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape, C, F }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> before = new HashSet<KeyCode>();
		static Touch[] touch = new Touch[0];
		static Vector3 mouse;

		// Host side: a key is held until it is released.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) held.Add(key); else held.Remove(key);
		}

		// Host side: the touch of the next frame, in screen pixels with y up.
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch = new[] { new Touch { fingerId = 0, position = position, phase = phase } };
			mouse = position;
		}

		internal static void EndFrame()
		{
			before.Clear();
			before.UnionWith(held);
			touch = new Touch[0];
		}

		public static Touch[] touches { get { return touch; } }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
		public static bool anyKeyDown { get { return GetMouseButtonDown(0) || !before.IsSupersetOf(held); } }

		static bool Phase(params TouchPhase[] phases) { return touch.Length > 0 && Array.IndexOf(phases, touch[0].phase) >= 0; }
		public static bool GetMouseButton(int button) { return button == 0 && Phase(TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Phase(TouchPhase.Began); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Phase(TouchPhase.Ended, TouchPhase.Canceled); }
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> All()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] kv = line.Split(new[] { '\t' }, 3);
					if (kv.Length == 3)
						prefs[kv[0]] = kv[1] == "int" ? (object)int.Parse(kv[2], CultureInfo.InvariantCulture) : kv[2];
				}
			return prefs;
		}

		public static int GetInt(string key) { object v; return All().TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return All().TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { All()[key] = value; }
		public static void SetString(string key, string value) { All()[key] = value; }

		// Host side: one line a key, "key<tab>int|string<tab>value", as the file holds them.
		public static List<string> Lines()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in All())
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			lines.Sort(StringComparer.Ordinal);
			return lines;
		}

		public static void Save() { File.WriteAllLines(file, Lines()); }

		public static void DeleteAll() { All().Clear(); }
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyle
	{
		public string name = "";
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	// No renderer: each draw of the frame is kept as a line in PlayerLoop.drawn.
	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		internal static Behaviour hotOwner;
		internal static int controlId, hotId;

		static void Draw(string what, string where)
		{
			PlayerLoop.drawn.Add(what + where + (matrix.rotation != 0 ? " rotated " + Math.Round(matrix.rotation, 1).ToString(CultureInfo.InvariantCulture) : ""));
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("texture " + (image ? image.name : "null"), " " + position); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("label " + style.name, " \"" + text + "\""); }

		// As Unity's: the press makes the button under it hot, and the release inside it clicks.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button " + style.name, " " + position);
			int id = controlId++;
			Vector2 m = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (Input.GetMouseButtonDown(0) && hotOwner == null && position.Contains(m))
			{
				hotOwner = PlayerLoop.current;
				hotId = id;
			}
			else if (Input.GetMouseButtonUp(0) && hotOwner == PlayerLoop.current && hotId == id)
			{
				hotOwner = null;
				return position.Contains(m);
			}
			return false;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.rotation += angle; }
	}
}
