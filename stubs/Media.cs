// Stand-in for the game engine's assets, sound, animation, cameras and lights (Unity 4 API). Nothing is drawn
// or heard: missing art is a blank placeholder, sound is recorded (what played, at which volume) for the
// host and the tests, and animation keeps the clip playing for its length.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
		public virtual int width { get; protected set; } = 64;
		public virtual int height { get; protected set; } = 64;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	public class Texture2D : Texture {
		readonly Color[] pixels;
		public Texture2D (int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {
			this.width = width; this.height = height;
			pixels = new Color[width * height];
		}
		public void SetPixel (int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public void Apply () { }
	}

	public class Material : Object {
		public Color color = Color.white;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor (string property, Color c) { colors[property] = c; }
		public Color GetColor (string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
	}

	public class GUISkin : Object { }

	public class AudioClip : Object {
		public float length = 1f;
	}

	public class AnimationClip : Object {
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public static class Resources {
		/// <summary>Gives a blank asset of the type, named after the path.</summary>
		public static Object Load (string path, Type type) {
			// Unity gives null when no asset exists at the path; this stub never does, and makes a
			// blank object of the type for any path, a 64x64 Texture2D for the texture types.
			Object o = type == typeof(Texture2D) || type == typeof(Texture) ? new Texture2D(64, 64) : (Object)Activator.CreateInstance(type);
			o.name = path.Substring(path.LastIndexOf('/') + 1);
			return o;
		}
		public static Object Load (string path) { return Load(path, typeof(Object)); }
	}

	public class AudioSource : Behaviour {
		/// <summary>Every sound played: clip name and volume (stand-in only).</summary>
		public static readonly List<(string clip, float volume)> played = new List<(string, float)>();

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float pitch = 1f;
		public bool playOnAwake = true;
		bool playing;
		float endTime;

		public bool isPlaying { get { return playing && (loop || Time.time < endTime); } }
		public void Play () {
			playing = true;
			endTime = Time.time + (clip == null ? 0 : clip.length);
			played.Add((clip == null ? null : clip.name, volume));
		}
		public void Stop () { playing = false; }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position, float volume) { played.Add((c == null ? null : c.name, volume)); }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { PlayClipAtPoint(c, position, 1f); }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
	}

	public class AnimationState {
		public float speed = 1f;
		public float length = 1f;
		public string name;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		float started;

		/// <summary>Adds a clip so that it plays for its length (the engine's inspector does this).</summary>
		public void AddClip (AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length }; }

		/// <summary>
		/// An unknown name gets a new state of length 1, which is kept in the list, where Unity
		/// returns null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play (string name) { current = name; started = Time.time; return true; }
		/// <summary>
		/// Unity plays the default clip; here nothing starts or restarts, and the result only tells
		/// whether a clip was played and not stopped since.
		/// </summary>
		public bool Play () { return current != null; }
		public void CrossFade (string name) { if (current != name || !IsPlaying(name)) Play(name); }
		/// <summary>
		/// The fade length is ignored and the clip switches at once, where Unity blends the two
		/// clips over fadeLength.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { CrossFade(name); }
		public void Stop () { current = null; }
		public void Stop (string name) { if (current == name) current = null; }
		public bool IsPlaying (string name) { return current == name && isPlaying; }
		public bool isPlaying {
			get {
				if (current == null) return false;
				var s = this[current];
				return (Time.time - started) * Mathf.Abs(s.speed == 0 ? 1 : s.speed) < s.length;
			}
		}
		/// <summary>The clip played last (stand-in only).</summary>
		public string clipName { get { return current; } }

		internal override Component CloneFor (GameObject target) {
			var a = (Animation)base.CloneFor(target);
			foreach (var kv in states) a.states[kv.Key] = new AnimationState { name = kv.Key, length = kv.Value.length, speed = kv.Value.speed };
			return a;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		internal override Component CloneFor (GameObject target) {
			var r = (Renderer)base.CloneFor(target);
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class LineRenderer : Renderer {
		readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
	}

	public class Skybox : Behaviour {
		public Material material;
	}

	public class Light : Behaviour {
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public bool hdr;
		public float depth;

		public static Camera main {
			get {
				foreach (var g in Engine.Live())
					if (g.tag == "MainCamera" && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>Perspective projection onto the 1280x720 screen; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = (Screen.height / 2f) / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			if (Mathf.Abs(v.z) < 1e-6f) v.z = 1e-6f;
			return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280x720, unlike Unity, which gives the size of the real window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
	}
}
