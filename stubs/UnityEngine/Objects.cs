// Stand-in of Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Keeps every GameObject in Engine.all with its Transform first in its component list.
	/// Instantiate copies through Engine.Copy and CopyTo, which clears a MonoBehaviour's lifecycle
	/// flags. Activation, messages and Find walk the Transform parent and child lists.
	/// </summary>
	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o) { if (o != null) Engine.doomed.Add(o); }

		public static void DontDestroyOnLoad(Object o) {
			var g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}

		/// <summary>
		/// Returns the copied GameObject even when given a component, unlike Unity, which returns
		/// the matching component on the copy.
		/// </summary>
		public static Object Instantiate(Object original) {
			var g = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(g, g.transform.position, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var g = original as GameObject ?? ((Component)original).gameObject;
			var copy = Engine.Copy(g, null);
			copy.transform.position = position;
			Engine.Enabled(copy);
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type) {
			var live = Engine.all.Where(g => g.activeInHierarchy);
			if (type == typeof(GameObject))
				return live.ToArray();
			var found = live.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object {

		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; internal set; } = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.loading && activeInHierarchy && (Component)c is MonoBehaviour)
				Engine.Wake((MonoBehaviour)(Component)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { Engine.ChangeActive(this, () => activeSelf = value); }

		public void SetActiveRecursively(bool value) {
			Engine.ChangeActive(this, () => { foreach (var g in Engine.Subtree(this)) g.activeSelf = value; });
		}

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Send(new[] { this }, method, value, options);
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			var chain = new List<GameObject>();
			for (var t = transform; t != null; t = t.parent)
				chain.Add(t.gameObject);
			Engine.Send(chain, method, value, options);
		}

		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Send(Engine.Subtree(this), method, value, options);
		}

		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, options); }
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(method, value, options); }
		public void SendMessageUpwards(string method, SendMessageOptions options) { gameObject.SendMessageUpwards(method, null, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(method, value, options); }

		internal virtual Component CopyTo(GameObject g) {
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, started, onEnabled;

		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Call { owner = this, method = method, due = Engine.clock + time, rate = -1 }); }

		public void InvokeRepeating(string method, float time, float rate) {
			Engine.invokes.Add(new Engine.Call { owner = this, method = method, due = Engine.clock + time, rate = rate });
		}

		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == method); }

		public bool IsInvoking(string method) { return Engine.invokes.Any(i => i.owner == this && i.method == method); }

		public void StartCoroutine(IEnumerator routine) {
			if (Engine.Step(this, routine))
				Engine.coroutines.Add(Tuple.Create(this, routine));
		}

		internal override Component CopyTo(GameObject g) {
			var c = (MonoBehaviour)base.CopyTo(g);
			c.awoken = c.started = c.onEnabled = false;
			return c;
		}
	}

	public class Transform : Component {

		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 euler;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Always the identity in this stub, unlike Unity, where it follows eulerAngles.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.identity; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 position {
			// A parent's rotation is never applied to the child's offset, unlike Unity, where a
			// rotated parent turns it.
			get { return parentTransform == null ? localPosition : parentTransform.position + Scale(parentTransform.lossyScale, localPosition); }
			set {
				if (parentTransform == null)
					localPosition = value;
				else {
					Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
					localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform Find(string path) {
			Transform t = this;
			if (path.StartsWith("/")) {
				path = path.Substring(1);
				string first = path.Split('/')[0];
				var root = Engine.all.FirstOrDefault(g => g.transform.parent == null && g.name == first && !g.destroyed);
				if (root == null)
					return null;
				t = root.transform;
				path = path.Substring(first.Length).TrimStart('/');
			}
			foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries)) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public void DetachChildren() { foreach (var c in children.ToList()) c.parent = null; }

		/// <summary>
		/// Turns the step only by the z angle, unlike Unity, which applies the whole local
		/// rotation.
		/// </summary>
		public void Translate(float x, float y, float z) {
			double a = euler.z * Math.PI / 180;
			position += new Vector3((float)(x * Math.Cos(a) - y * Math.Sin(a)), (float)(x * Math.Sin(a) + y * Math.Cos(a)), z);
		}

		public void Rotate(float x, float y, float z) { eulerAngles = euler + new Vector3(x, y, z); }

		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }

		internal override Component CopyTo(GameObject g) {
			return new Transform { gameObject = g, localPosition = localPosition, localScale = localScale, euler = euler };
		}
	}
}
