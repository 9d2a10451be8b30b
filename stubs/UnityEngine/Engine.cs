// Stand-in of the Unity 4 player loop: what the engine does between the scripts, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine {

	public static class Engine {

		internal class Call { public MonoBehaviour owner; public string method; public double due; public float rate; }

		public const float frame = 0.02f;

		// The host's part: the build list with a builder per scene, the line sink, and the quit flag.
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static Action<string> Out = Console.WriteLine;
		public static bool quit;

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static double clock, realTime;
		internal static string pendingLevel;
		internal static bool loading;

		static Dictionary<Tuple<Type, string>, MethodInfo[]> methods = new Dictionary<Tuple<Type, string>, MethodInfo[]>();

		// The objects outside the scene that Instantiate copies: nothing finds, updates or hits them.
		public static GameObject Prefab(GameObject g) {
			foreach (var o in Subtree(g))
				all.Remove(o);
			return g;
		}

		public static void SetInput(Vector3 pointer, bool down, bool held, bool up, string key) {
			Input.moved = pointer - Input.mousePosition;
			if (down)
				Input.pressedAt = pointer;
			Input.mousePosition = pointer;
			Input.down = down;
			Input.held = held;
			Input.up = up;
			Input.keys.Clear();
			if (key != null)
				Input.keys.Add(key);
		}

		public static void SetTilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		public static void Reset() {
			all.Clear();
			doomed.Clear();
			invokes.Clear();
			coroutines.Clear();
			PlayerPrefs.values.Clear();
			Microphone.Reset();
			Time.timeScale = 1;
			clock = realTime = 0;
			pendingLevel = null;
			quit = false;
			SetInput(Vector3.zero, false, false, false, null);
			SetTilt(Vector3.zero);
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Scripts get only Start, Update and OnGUI each frame, besides due Invoke calls, coroutine
		/// steps and animation events; LateUpdate and FixedUpdate never run here, unlike Unity.
		/// </summary>
		public static void Frame() {
			realTime += frame;
			clock += (double)frame * Time.timeScale;
			foreach (var b in Behaviours())
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Run(b, "Start", null);
				}
			foreach (var b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Run(b, "Update", null);
			foreach (var i in invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList()) {
				if (!invokes.Contains(i))
					continue;
				if (i.rate < 0 || i.owner.destroyed)
					invokes.Remove(i);
				else
					i.due += Math.Max(i.rate, frame);
				if (!i.owner.destroyed)
					Run(i.owner, i.method, null);
			}
			foreach (var c in coroutines.ToList())
				if (c.Item1.destroyed || !Step(c.Item1, c.Item2))
					coroutines.Remove(c);
			foreach (var a in Live<Animation>())
				if (a.playing != null)
					a.Advance(Time.deltaTime);
			Microphone.Fill();
			foreach (var s in Live<AudioSource>())
				if (s.isPlaying)
					s.Advance(frame);
			foreach (var b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Run(b, "OnGUI", null);
			foreach (var o in doomed.ToList())
				DestroyNow(o);
			doomed.Clear();
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				LoadNow(name);
			}
		}

		static void LoadNow(string name) {
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) {
				Out("error Level '" + name + "' (-1) couldn't be loaded");
				return;
			}
			foreach (var g in all.Where(g => g.transform.parent == null && !g.kept).ToList())
				DestroyNow(g);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			int before = all.Count;
			loading = true;
			try {
				scenes[index].Value();
			} finally {
				loading = false;
			}
			foreach (var g in all.Skip(before).Where(g => g.transform.parent == null).ToList())
				Enabled(g);
			Out("scene " + name);
		}

		static List<MonoBehaviour> Behaviours() { return Live<MonoBehaviour>(); }

		static List<T> Live<T>() where T : Component {
			return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static List<GameObject> Subtree(GameObject g) {
			var list = new List<GameObject> { g };
			foreach (var c in g.transform.children.ToList())
				list.AddRange(Subtree(c.gameObject));
			return list;
		}

		// Wakes the scripts of every object under g that is now active: Awake once, then OnEnable.
		internal static void Enabled(GameObject g) {
			foreach (var o in Subtree(g))
				Wake(o);
		}

		static void Wake(GameObject o) {
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				if (o.activeInHierarchy && !o.destroyed)
					Wake(b);
		}

		internal static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Run(b, "Awake", null);
			}
			if (b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy) {
				b.onEnabled = true;
				Run(b, "OnEnable", null);
			}
		}

		internal static void ChangeActive(GameObject g, Action change) {
			var under = Subtree(g);
			var before = new HashSet<GameObject>(under.Where(o => o.activeInHierarchy));
			change();
			if (loading)
				return;
			foreach (var o in under)
				if (before.Contains(o) && !o.activeInHierarchy)
					foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) {
						b.onEnabled = false;
						Run(b, "OnDisable", null);
					}
			foreach (var o in under)
				if (!before.Contains(o))
					Wake(o);
		}

		internal static GameObject Copy(GameObject g, Transform parent) {
			var c = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			c.components.Clear();
			foreach (var comp in g.components)
				c.components.Add(comp.CopyTo(c));
			if (parent != null) {
				Vector3 local = c.transform.localPosition;
				c.transform.parent = parent;
				c.transform.localPosition = local;
			}
			foreach (var child in g.transform.children.ToList())
				Copy(child.gameObject, c.transform);
			return c;
		}

		/// <summary>
		/// No OnDisable or OnDestroy is called on the destroyed scripts, unlike Unity, which calls
		/// them when an object or script is destroyed.
		/// </summary>
		static void DestroyNow(Object o) {
			var comp = o as Component;
			if (comp != null) {
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			var g = (GameObject)o;
			if (g.destroyed)
				return;
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			foreach (var d in Subtree(g)) {
				d.destroyed = true;
				foreach (var c in d.components) {
					c.destroyed = true;
				}
				all.Remove(d);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static bool Step(MonoBehaviour owner, IEnumerator routine) {
			try {
				return routine.MoveNext();
			} catch (Exception e) {
				Error(e);
				return false;
			}
		}

		// Calls method on every script of the active targets; a method without parameters is called even when a value is sent.
		internal static void Send(IEnumerable<GameObject> targets, string method, object value, SendMessageOptions options) {
			bool received = false;
			foreach (var g in targets.ToList()) {
				if (!g.activeInHierarchy || g.destroyed)
					continue;
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
					received |= Run(b, method, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Out("error SendMessage " + method + " has no receiver!");
		}

		internal static bool Run(MonoBehaviour b, string method, object value) {
			var key = Tuple.Create(b.GetType(), method);
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
				methods[key] = found = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == method && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).ToArray();
			var chosen = found.FirstOrDefault(m => m.GetParameters().Length == 0 || value != null);
			if (chosen == null)
				return false;
			try {
				var p = chosen.GetParameters();
				object result = chosen.Invoke(b, p.Length == 0 ? null : new[] { value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, p[0].ParameterType) : value });
				var routine = result as IEnumerator;
				if (routine != null)
					b.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Error(e.InnerException);
			}
			return true;
		}

		static void Error(Exception e) {
			string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Out("error " + e.GetType().Name + ": " + e.Message + " " + where);
		}
	}
}
