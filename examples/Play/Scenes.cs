/*
 * Fills PlayerLoop.scenes with builder delegates, one per scene index, so each load builds its
 * objects anew. Register must run before the first LoadLevel. Each script is created through Add,
 * which runs an optional wiring callback and then lets Fill give every still-null public
 * engine-object field a new blank. Level lays out one level's three roots, with the bus, its
 * wheels, buttons and cameras under main_game.
 */
using System;
using System.Reflection;
using UnityEngine;

// Builds the game's scenes in code, as the editor's scene files would: 0 splash, 1 menu, 2-6 the
// five levels. Art and unnamed objects are blank placeholders named after their fields.
public static class Scenes
{
	public static void Register(string menu)
	{
		PlayerLoop.scenes[0] = () => Add<taptocontinu>(new GameObject("TapToContinue"));
		PlayerLoop.scenes[1] = () =>
		{
			// Type.GetType throws at once on an unknown name, but only when scene 1 is built, not
			// at registration.
			Fill(new GameObject(menu).AddComponent(Type.GetType(menu + ", Assembly-CSharp", true)));
			new GameObject("AdCallerObject").AddComponent<AdCallerScript>();
			new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
		};
		for (int level = 2; level <= 6; level++)
			PlayerLoop.scenes[level] = Level;
	}

	// Adds a script, lets the caller wire it, then fills its empty public engine-typed fields.
	public static T Add<T>(GameObject go, Action<T> wire = null) where T : Component
	{
		T script = go.AddComponent<T>();
		// Wiring runs before Fill, so fields the callback sets are no longer null and Fill leaves
		// them alone.
		if (wire != null) wire(script);
		Fill(script);
		return script;
	}

	static void Fill(Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			// Skips fields already set and fields whose type isn't a UnityEngine.Object, such as
			// floats, strings and vectors.
			if (f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(t))
				continue;
			object blank;
			// Components, Transform included, each come on a new object of their own, GUISkins
			// from Skin, and other engine objects such as textures from a parameterless
			// constructor.
			if (t == typeof(GameObject)) blank = new GameObject(f.Name);
			else if (t == typeof(Transform)) blank = new GameObject(f.Name).transform;
			else if (typeof(Component).IsAssignableFrom(t)) blank = new GameObject(f.Name).AddComponent(t);
			else if (t == typeof(GUISkin)) blank = Skin(f.Name);
			else blank = Activator.CreateInstance(t);
			((UnityEngine.Object)blank).name = f.Name;
			f.SetValue(script, blank);
		}
	}

	static GUISkin Skin(string name)
	{
		// Forty styles named "0" to "39", so indexing customStyles from 0 to 39 finds a style and
		// a drawn label logs its index.
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[40] };
		for (int i = 0; i < 40; i++)
			skin.customStyles[i] = new GUIStyle { name = i.ToString() };
		return skin;
	}

	static GameObject Child(GameObject parent, string name, params Type[] parts)
	{
		GameObject go = new GameObject(name);
		// The parent link decides activity, so children of an inactive root are hidden from
		// GameObject.Find.
		go.transform.parent = parent.transform;
		foreach (Type part in parts)
			go.AddComponent(part);
		return go;
	}

	static T Actor<T>(GameObject parent, params Type[] parts) where T : Component
	{
		// The parts go on the child before the script, so they already exist when the script's
		// Awake runs.
		return Add<T>(Child(parent, typeof(T).Name, parts));
	}

	static void Level()
	{
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
		GameObject mission = new GameObject("mission_scene");
		GameObject reporter = new GameObject("reporter_scene");
		GameObject game = new GameObject("main_game");
		// Only mission_scene starts active; the children of the other two roots stay out of Find's
		// reach until their root is set active.
		reporter.SetActive(false);
		game.SetActive(false);
		// The three roots exist before SceneControl, so its callback can assign them instead of
		// Fill making blanks.
		Add<control_scene>(new GameObject("SceneControl"), c => { c.main_game = game; c.mission_scene = mission; c.reporter_scene = reporter; });

		Actor<movescript>(mission, typeof(AudioSource), typeof(Animation));
		Actor<movescript1>(mission, typeof(Animation));
		Actor<anim_script>(mission);
		Actor<istrigger>(mission);
		Actor<activate_camcorder>(mission);
		Actor<activatecamera>(mission);
		Actor<deactivate>(mission);
		Actor<car_dactivate>(mission);

		Actor<playanim>(reporter, typeof(Animation));
		Actor<play_anim_main>(reporter, typeof(Animation));
		Actor<changecolor>(reporter, typeof(Renderer));
		Actor<soundscript>(reporter, typeof(AudioSource));
		Actor<cam_rotat>(reporter);

		GameObject bus = Child(game, "Bus", typeof(AudioSource), typeof(Rigidbody));
		bus.transform.position = new Vector3(0, 1, 0);
		Func<string, float, float, WheelCollider> wheel = (name, x, z) =>
		{
			GameObject w = Child(bus, name, typeof(WheelCollider));
			// Wheels sit at y 0.65, and with the defaults radius 0.5 and suspensionDistance 0.3,
			// GetGroundHit gives 0.65 - 0.5 - 0.3 = -0.15, so each starts on the ground.
			w.transform.position = new Vector3(x, 0.65f, z);
			return w.GetComponent<WheelCollider>();
		};
		WheelCollider fl = wheel("FL", -1, 2), fr = wheel("FR", 1, 2), rl = wheel("RL", -1, -2), rr = wheel("RR", 1, -2);
		GameObject buttons = Child(game, "Buttons");
		Func<string, Rect, GUITexture> button = (name, inset) =>
		{
			GUITexture t = Child(buttons, name, typeof(GUITexture)).GetComponent<GUITexture>();
			// pixelInset is in y-up screen pixels: AccTexture spans x 1130 to 1260 and y 20 to
			// 150.
			t.pixelInset = inset;
			return t;
		};
		GameObject stop = Child(game, "BusStop", typeof(Renderer));
		stop.tag = "BusStop";
		GameObject arrow = Child(game, "Arrow");
		arrow.transform.position = new Vector3(0, 304, 0);
		Add<arrowScript>(arrow);
		GameObject cam = Child(game, "Main Camera", typeof(SmoothFollow), typeof(MouseOrbit));
		Add<CamManager>(cam, c => c.target = bus);
		GameObject record = Child(game, "record_scene_camera");
		record.SetActive(false);
		Add<CanControlScript>(bus, c =>
		{
			c.record_scene_camera = record;
			c.main_camera = cam;
			// Both spellings of each field get the same object, so Fill makes no blank for either.
			c.buttons = c.Buttons = buttons;
			c.Arrow = arrow;
			c.busstop = c.BusStop1 = stop;
			c.FL = fl; c.FR = fr; c.RL = rl; c.RR = rr;
			c.AccTexture = button("AccTexture", new Rect(1130, 20, 130, 130));
			c.BrakeTexture = button("BrakeTexture", new Rect(980, 20, 130, 130));
			c.ReverseT = button("ReverseT", new Rect(1130, 170, 130, 80));
			c.PauseT = button("PauseT", new Rect(1180, 620, 80, 80));
			c.GoalTimer = 120;
			c.TopSpeed = 60;
			c.ReverseTopSpeed = -20;
		});
		// One bar for the front pair and one for the rear pair.
		Add<AntiRollBar>(bus, a => { a.WheelL = fl; a.WheelR = fr; });
		Add<AntiRollBar>(bus, a => { a.WheelL = rl; a.WheelR = rr; });
	}
}
