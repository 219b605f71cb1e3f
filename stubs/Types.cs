// Stand-in for the Unity engine, not the engine itself: values, components and services that the
// game's scripts call. Nothing is drawn or heard: sounds and URLs are only recorded in Engine.Events.
using System;
using System.Collections.Generic;
using static System.FormattableString;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// max is exclusive.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}

	// A box of size around its object's position.
	public class Collider2D : Component {
		public Vector2 size;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Engine.Log(Invariant($"bgm {clip.name} vol {volume} loop {loop}"));
		}

		public void Stop() {
			isPlaying = false;
			Engine.Log("bgm stop");
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Engine.Log(Invariant($"se {clip.name} vol {volumeScale}"));
		}
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>
	/// The host sets the fields for one frame; Engine.Step drops them at the frame's end.
	/// touchSupported holds for the whole run.
	/// </summary>
	public static class Input {
		public static bool touchSupported, mouseDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static readonly List<string> buttonsDown = new List<string>();

		public static int touchCount => touches.Length;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

		internal static void Clear() {
			mouseDown = false;
			touches = new Touch[0];
			buttonsDown.Clear();
		}
	}

	// A 640x960 screen, 100 pixels a world unit, its centre at the world's origin.
	public class Camera {
		public static readonly Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 320) / 100, (p.y - 480) / 100);

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * 100 + 320, p.y * 100 + 480);
	}

	public static class Physics2D {
		// The first active object whose box holds the point.
		public static Collider2D OverlapPoint(Vector2 point) {
			foreach (GameObject o in Engine.Objects) {
				Collider2D c = o.GetComponent<Collider2D>();
				Vector3 p = o.transform.position;
				if (o.activeSelf && c != null && Math.Abs(point.x - p.x) <= c.size.x / 2 && Math.Abs(point.y - p.y) <= c.size.y / 2) {
					return c;
				}
			}
			return null;
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.level = name;
		}

		public static void OpenURL(string url) {
			Engine.Log("url " + url);
		}
	}

	// In memory for the life of the process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	// The assets are Scenes' placeholders, each under its path.
	public static class Resources {
		public static Object Load(string path) {
			return Scenes.Assets.Find(a => a.Key == path).Value;
		}

		// Every asset of type T in the folder and its subfolders.
		public static T[] LoadAll<T>(string path) where T : Object {
			string folder = path.TrimEnd('/') + "/";
			List<T> all = new List<T>();
			foreach (KeyValuePair<string, Object> a in Scenes.Assets) {
				if (a.Key.StartsWith(folder) && a.Value is T t) {
					all.Add(t);
				}
			}
			return all.ToArray();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
