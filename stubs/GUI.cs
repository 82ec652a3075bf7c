// Stand-in for the game engine's immediate-mode GUI and input (Unity 4 API). GUI draws nothing: it keeps each
// frame's labels (text, rect, colour) and textures for the host to print or a test to read. Input reads a
// state that the host sets per frame (stand-in only: SetButton, Press, SetAxis, SetKey).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	// the stand-in calls OnGUI once a frame, as the repaint pass
	public enum EventType { Repaint }
	public class Event {
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI {
		public struct Drawn {
			public string text;
			public Rect rect;
			public Color color;
			public int order;
		}

		/// <summary>This frame's labels and the names of its textures, in drawing order (stand-in only).</summary>
		public static readonly List<Drawn> labels = new List<Drawn>();
		public static readonly List<string> textures = new List<string>();

		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static int depth;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		internal static void Reset () { labels.Clear(); textures.Clear(); groups.Clear(); color = Color.white; matrix = Matrix4x4.identity; depth = 0; }
		internal static void BeginScript () { color = Color.white; matrix = Matrix4x4.identity; depth = 0; }

		static Rect Place (Rect r) {
			foreach (var g in groups) { r.x += g.x; r.y += g.y; }
			return r;
		}

		public static void Label (Rect position, string text) {
			labels.Add(new Drawn { text = text, rect = Place(position), color = color, order = depth });
		}
		public static void DrawTexture (Rect position, Texture image) {
			textures.Add(image == null ? null : image.name);
		}
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void Box (Rect position, string text) { Label(position, text); }
		public static bool Button (Rect position, string text) { Label(position, text); return false; }
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) { return value; }
		public static void BeginGroup (Rect position) { groups.Push(position); }
		public static void EndGroup () { if (groups.Count > 0) groups.Pop(); }

		/// <summary>The text of this frame's labels (stand-in only).</summary>
		public static List<string> Texts { get { return labels.Select(l => l.text).ToList(); } }
	}

	public static class Input {
		static readonly HashSet<string> held = new HashSet<string>(), pressOnce = new HashSet<string>();
		static readonly HashSet<string> keys = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool resetThisFrame;
		static HashSet<string> frameHeld = new HashSet<string>();

		internal static void Reset () { held.Clear(); pressOnce.Clear(); keys.Clear(); axes.Clear(); frameHeld.Clear(); prevHeld.Clear(); frameKeys.Clear(); prevKeys.Clear(); }

		/// <summary>Holds a button down (true) or lets it go (false) from the next frame on.</summary>
		public static void SetButton (string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		/// <summary>Presses a button for the next frame only.</summary>
		public static void Press (string name) { pressOnce.Add(name); }
		/// <summary>Sets an axis (-1..1) until it is set again.</summary>
		public static void SetAxis (string name, float value) { axes[name] = value; }
		/// <summary>Holds a key down (true) or lets it go (false).</summary>
		public static void SetKey (string key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

		static HashSet<string> prevHeld = new HashSet<string>(), prevKeys = new HashSet<string>(), frameKeys = new HashSet<string>();

		internal static void NextFrame () {
			prevHeld = frameHeld;
			frameHeld = new HashSet<string>(held);
			frameHeld.UnionWith(pressOnce);
			pressOnce.Clear();
			prevKeys = frameKeys;
			frameKeys = new HashSet<string>(keys);
			resetThisFrame = false;
		}

		public static bool GetButton (string name) { return !resetThisFrame && frameHeld.Contains(name); }
		public static bool GetButtonDown (string name) { return !resetThisFrame && frameHeld.Contains(name) && !prevHeld.Contains(name); }
		public static bool GetButtonUp (string name) { return !resetThisFrame && !frameHeld.Contains(name) && prevHeld.Contains(name); }
		public static float GetAxisRaw (string name) { float v; return !resetThisFrame && axes.TryGetValue(name, out v) ? v : 0; }
		public static float GetAxis (string name) { return GetAxisRaw(name); }
		public static bool GetKey (string key) { return !resetThisFrame && frameKeys.Contains(key); }
		public static bool GetKeyDown (string key) { return !resetThisFrame && frameKeys.Contains(key) && !prevKeys.Contains(key); }
		public static bool GetKeyUp (string key) { return !resetThisFrame && !frameKeys.Contains(key) && prevKeys.Contains(key); }
		public static void ResetInputAxes () { resetThisFrame = true; }
	}
}
