// Stand-in of Unity 4's static services: Input, Time, Screen, Application, PlayerPrefs, GUI and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {

	/// <summary>
	/// Static services backed by internal fields. GUI hit tests flip the pointer's y into GUI
	/// coordinates and subtract the open scroll view's offset before checking its clip.
	/// </summary>
	public static class Input {

		internal static bool down, held, up;
		// Where the last press began, and how far the pointer moved since the frame before.
		internal static Vector3 pressedAt, moved;
		internal static HashSet<string> keys = new HashSet<string>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		/// <summary>
		/// Only button 0 is ever reported, unlike Unity, which reports other buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>
		/// Always 0 in this stub, unlike Unity, which returns the axis input.
		/// </summary>
		public static float GetAxis(string axis) { return 0; }
	}

	public static class Time {

		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public static class Screen {

		/// <summary>
		/// Fixed at 800 by 480, unlike Unity, which gives the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}

	public static class Application {

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Opens nothing, unlike Unity. It only passes a line to Engine.Out.
		/// </summary>
		public static void OpenURL(string url) { Engine.Out("url " + url); }

		public static void Quit() {
			Engine.Out("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {

		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class GUI {

		// Offset and clip of the open scroll view, in GUI coordinates (y from the top).
		static Vector2 offset;
		static Rect? clip;

		public static GUISkin skin;

		static bool Holds(Rect position, Vector3 pointer) {
			float px = pointer.x, py = Screen.height - pointer.y;
			return position.Holds(px - offset.x, py - offset.y) && (clip == null || clip.Value.Holds(px, py));
		}

		// True on release inside the button, when the press began inside it too.
		public static bool Button(Rect position, string text) {
			return Input.up && Holds(position, Input.mousePosition) && Holds(position, Input.pressedAt);
		}

		// A drag held from a press on the horizontal scrollbar (the view's bottom 15 px, shown when the content is wider) scrolls the content.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			var bar = new Rect(position.x, position.y + position.height - 15, position.width, 15);
			if (Input.held && !Input.down && viewRect.width > position.width && Holds(bar, Input.pressedAt))
				scrollPosition.x = Math.Min(Math.Max(scrollPosition.x + Input.moved.x * viewRect.width / position.width, 0), viewRect.width - position.width);
			offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			clip = position;
			return scrollPosition;
		}

		public static void EndScrollView() {
			offset = Vector2.zero;
			clip = null;
		}
	}

	public class WWW {

		byte[] bytes;
		string url;
		public string error;

		public WWW(string url) {
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : null;
			if (path != null && File.Exists(path))
				bytes = File.ReadAllBytes(path);
			else
				error = "Couldn't open file " + path;
		}

		// A 16-bit PCM WAV; an empty clip when there is none.
		public AudioClip audioClip {
			get {
				int channels = 1, frequency = 44100, at = 12;
				while (bytes != null && at + 8 <= bytes.Length) {
					string id = Encoding.ASCII.GetString(bytes, at, 4);
					int size = BitConverter.ToInt32(bytes, at + 4);
					if (id == "fmt ") {
						channels = BitConverter.ToInt16(bytes, at + 10);
						frequency = BitConverter.ToInt32(bytes, at + 12);
					} else if (id == "data") {
						size = Math.Min(size, bytes.Length - at - 8);
						var clip = AudioClip.Create(Path.GetFileNameWithoutExtension(url), size / 2 / channels, channels, frequency, false, false);
						for (int i = 0; i < clip.data.Length; i++)
							clip.data[i] = BitConverter.ToInt16(bytes, at + 8 + 2 * i) / 32768f;
						return clip;
					}
					at += 8 + size + size % 2;
				}
				return AudioClip.Create(Path.GetFileNameWithoutExtension(url), 0, 1, frequency, false, false);
			}
		}
	}
}
