// Stand-in for the Unity engine (UnityEngine), which cannot run here: art, sound, animation and
// physics parts keep plain values; there is no renderer, mixer or physics engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class Material
	{
		public Color color;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		// Printed while it would be heard.
		public void PlayOneShot(AudioClip clip)
		{
			if (!mute && !AudioListener.pause) PlayerLoop.Print("sound " + clip.name);
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip playing, or null.
		public string playing;
		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		public bool Play(string clip) { playing = clip; return true; }
		public void Stop() { playing = null; }
	}

	public class Animator : Behaviour { }

	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;

		// Ground is the plane y = 0, straight below the wheel.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y - radius - suspensionDistance <= 0;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		// The sum of the forces added this frame.
		public Vector3 force;
		public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force = this.force + force; }
	}

	public class GUITexture : Behaviour
	{
		// Screen pixels, y up.
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return gameObject.activeInHierarchy && pixelInset.Contains(screenPosition); }
	}
}

namespace UnityEngine.UI
{
	// Placeholder: the game's scripts import this namespace but use none of it.
	internal class Placeholder { }
}
