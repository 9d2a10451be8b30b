// Stand-in of Unity 4's built-in components: camera, renderers, 2D colliders and raycast, animation, audio.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {

		// Orthographic, size 5, on an 800 x 480 screen.
		const float size = 5;

		public static Camera main {
			get {
				var g = Engine.all.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float half = size * Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2 * half, p.y + (v.y - 0.5f) * 2 * size, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }

		public Vector3 WorldToScreenPoint(Vector3 w) {
			float half = size * Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / (2 * half) + 0.5f) * Screen.width, ((w.y - p.y) / (2 * size) + 0.5f) * Screen.height, w.z - p.z);
		}
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class GUISkin : Object { }

	public class Renderer : Component {

		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {

		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D {

		public Transform transform;
		public Vector2 point;

		public static implicit operator bool(RaycastHit2D hit) { return hit.transform; }
	}

	public static class Physics2D {

		/// <summary>
		/// Only the origin is tested: the direction is ignored, a hit is any enabled BoxCollider2D
		/// whose unrotated box contains the point, other 2D colliders are never hit, and the lowest
		/// z wins; Unity instead casts a ray from the origin along the direction and returns the
		/// first collider it meets.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			BoxCollider2D best = null;
			foreach (var g in Engine.all) {
				if (!g.activeInHierarchy || g.layer == 2 || g.destroyed)
					continue;
				foreach (var c in g.components.OfType<BoxCollider2D>()) {
					Vector3 p = g.transform.position, s = g.transform.lossyScale;
					if (!c.enabled || Math.Abs(origin.x - p.x) > Math.Abs(c.size.x * s.x) / 2 || Math.Abs(origin.y - p.y) > Math.Abs(c.size.y * s.y) / 2)
						continue;
					if (best == null || p.z <= best.transform.position.z)
						best = c;
				}
			}
			return best == null ? new RaycastHit2D() : new RaycastHit2D { transform = best.transform, point = origin };
		}
	}

	public class AnimationEvent {

		public float time;
		public string functionName;
		public float floatParameter;
		public string stringParameter;
	}

	public class AnimationClip : Object {

		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public float length = 1;

		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState {

		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour {

		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal AnimationState playing;

		public AnimationClip clip;
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }

		public void AddClip(AnimationClip c, string name) {
			states[name] = new AnimationState { name = name, clip = c };
			if (clip == null)
				clip = c;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string name) {
			var s = this[name];
			if (s == null)
				return false;
			if (playing != s) {
				Stop();
				playing = s;
			}
			return true;
		}

		public void Stop() {
			playing = null;
			foreach (var s in states.Values)
				s.time = 0;
		}

		// Runs the playing clip on by dt, calling the events it passes; a clip plays once and stops at its end.
		internal void Advance(float dt) {
			var s = playing;
			float from = s.time, to = Math.Min(s.time + dt * s.speed, s.length);
			s.time = to;
			foreach (var e in s.clip.events.ToList())
				if (e.time > from && e.time <= to && gameObject.activeInHierarchy)
					gameObject.SendMessage(e.functionName, e.stringParameter != null ? (object)e.stringParameter : e.floatParameter);
			if (s.time >= s.length && playing == s) {
				playing = null;
				s.time = 0;
			}
		}

		internal override Component CopyTo(GameObject g) {
			var c = (Animation)base.CopyTo(g);
			c.playing = null;
			c.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, clip = p.Value.clip, speed = p.Value.speed });
			return c;
		}
	}

	public class AudioClip : Object {

		internal float[] data;
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public int samples { get { return data.Length / channels; } }
		public float length { get { return samples / (float)frequency; } }

		public static AudioClip Create(string name, int samples, int channels, int frequency, bool _3D, bool stream) {
			return new AudioClip { name = name, channels = channels, frequency = frequency, data = new float[samples * channels] };
		}

		public bool GetData(float[] target, int offsetSamples) {
			Array.Copy(data, offsetSamples * channels, target, 0, Math.Min(target.Length, data.Length - offsetSamples * channels));
			return true;
		}
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() {
			time = 0;
			isPlaying = clip != null;
		}

		public void Pause() { isPlaying = false; }

		public void Stop() {
			isPlaying = false;
			time = 0;
		}

		/// <summary>
		/// A playing source always stops at its clip's end, since this stub has no loop setting,
		/// unlike Unity's AudioSource.
		/// </summary>
		internal void Advance(float dt) {
			time += dt;
			if (time >= clip.length)
				Stop();
		}
	}

	// A device stand-in: the one microphone, the default (a null or empty name), hears a steady 440 Hz tone.
	public static class Microphone {

		class Device { public AudioClip clip; public double start; public bool loop; public int written; }

		static Dictionary<string, Device> devices = new Dictionary<string, Device>();

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) {
			if (!string.IsNullOrEmpty(deviceName)) {
				Engine.Out("error Starting microphone failed. Device '" + deviceName + "' not found");
				return null;
			}
			var d = new Device { clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false), start = Engine.realTime, loop = loop };
			devices[deviceName ?? ""] = d;
			return d.clip;
		}

		public static void End(string deviceName) { Fill(); devices.Remove(deviceName ?? ""); }

		public static bool IsRecording(string deviceName) { Fill(); return devices.ContainsKey(deviceName ?? ""); }

		public static int GetPosition(string deviceName) {
			Fill();
			var d = devices.GetValueOrDefault(deviceName ?? "");
			return d == null ? 0 : d.written % d.clip.samples;
		}

		internal static void Fill() {
			foreach (var p in devices.ToList()) {
				var d = p.Value;
				int now = (int)Math.Round((Engine.realTime - d.start) * d.clip.frequency);
				if (!d.loop)
					now = Math.Min(now, d.clip.samples);
				for (; d.written < now; d.written++)
					d.clip.data[d.written % d.clip.samples] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * d.written / d.clip.frequency);
				if (!d.loop && d.written == d.clip.samples)
					devices.Remove(p.Key);
			}
		}

		internal static void Reset() { devices.Clear(); }
	}
}
