/*
 * Stand-in for the game engine (UnityEngine): objects, game objects, components, behaviours and
 * transforms. A destroyed object compares equal to null, as the engine's objects do.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The cast admits only game objects, so a component passed here throws; Unity's
			// Instantiate clones that component's whole game object and returns the copied
			// component.
			GameObject copy = Copy((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
			{
				for (System.Type t = pair.Value.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(pair.Value) as Object;
						if (!ReferenceEquals(v, null) && map.ContainsKey(v)) f.SetValue(pair.Value, map[v]);
					}
				}
			}
			Engine.Refresh(copy);
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.SetParent(parent);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			foreach (Component k in o.components.Skip(1))
			{
				Component n = k.Clone();
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform child in o.transform.children) Copy(child.gameObject, c.transform, map);
			return c;
		}

		/// <summary>
		/// Only game objects here too, so a component throws, while Unity's Destroy removes just
		/// that component; DontDestroyOnLoad below has the same cast, though Unity accepts a
		/// component there and keeps its object.
		/// </summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			return Engine.Tree(this).Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Refresh(false);
			return c;
		}

		public void SendMessage(string method)
		{
			bool received = false;
			// Inactive objects receive the message here too, though Unity does not send messages
			// to inactive objects.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(method);
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also takes a path with slashes through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// Any tag is accepted: one that is not defined gives an empty array here and null from
		/// FindGameObjectWithTag, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		/// <summary>
		/// Copies every field, private and non-serialized ones as well, where Unity's Instantiate
		/// carries over only serialized fields.
		/// </summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; (this as MonoBehaviour)?.Refresh(false); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, live, started;

		// Calls Awake and OnEnable, or OnDisable, as the object's state now asks.
		internal void Refresh(bool ending)
		{
			if (Engine.loading || gameObject.prefab || destroyed) return;
			bool active = !ending && gameObject.activeInHierarchy;
			if (active && !awake) { awake = true; Call("Awake"); }
			bool on = active && enabled;
			if (on == live) return;
			live = on;
			Call(on ? "OnEnable" : "OnDisable");
		}

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.awake = c.live = c.started = false;
			return c;
		}

		// Runs the named method of this behaviour, private ones too; false when it has none.
		internal bool Call(string method, params object[] args) { return Call(method, args, out object result); }

		internal bool Call(string method, object[] args, out object result)
		{
			result = null;
			MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) return false;
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e) { Engine.Print("exception: " + e.InnerException); }
			return true;
		}

		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = method, due = Time.time + time }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }

		public void StartCoroutine(string method, object value)
		{
			Call(method, new[] { value }, out object result);
			var routine = new Engine.Invocation { target = this, routine = result as IEnumerator, due = Time.time };
			if (routine.routine != null && Engine.Resume(routine)) Engine.routines.Add(routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Keeps world position and rotation but not world scale, which Unity's parent
				// setter also keeps by changing localScale.
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			if (point != position) rotation = Quaternion.LookRotation(point - position);
		}
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
	}
}
