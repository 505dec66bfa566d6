// Stand-in for the Unity engine (objects, components, messages, coroutines): just enough of UnityEngine
// for the game's scripts to run in a console host. Not Unity's code; written from the scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		/// <summary>Clones the object and its children with copies of their components; references to the
		/// original tree's objects and components point at the clone's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copies = new List<(Component from, Component copy)>();
			GameObject clone = CloneTree(source, null, map, copies);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach ((Component from, Component copy) in copies) {
				// Every instance field is copied, private and unserialized ones too, and arrays
				// become new arrays with references remapped; Unity copies only serialized fields,
				// so there a private unserialized field is not carried over to the clone, but here
				// it is.
				for (Type t = copy.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, CopyValue(f.GetValue(from), map));
				if (copy is Behaviour b) b.enabled = ((Behaviour)from).enabled;
			}
			foreach ((Component _, Component copy) in copies) PlayerLoop.Awaken(copy);
			return original is GameObject ? clone : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> copies)
		{
			var clone = new GameObject(source.name, false);
			clone.tag = source.tag;
			clone.transform.parent = parent;
			clone.transform.position = source.transform.position;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.rotation = source.transform.rotation;
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.SetActiveQuiet(source.activeSelf);
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
				copies.Add((c, copy));
			}
			foreach (GameObject child in PlayerLoop.objects.ToArray())
				if (ReferenceEquals(child.transform.parent, source.transform)) CloneTree(child, clone.transform, map, copies);
			return clone;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Takes effect at once, so the object equals null and leaves the object list in the same
		/// frame, where Unity waits until the frame ends; no OnDestroy is sent, and a destroyed
		/// component gets no OnDisable, unlike Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) {
				if (go.activeInHierarchy) go.Disable();
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				PlayerLoop.objects.Remove(go);
				foreach (GameObject child in PlayerLoop.objects.ToArray())
					if (ReferenceEquals(child.transform.parent, go.transform)) Destroy(child);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool _)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (Parent == null || Parent.activeInHierarchy); } }
		GameObject Parent { get { return ReferenceEquals(transform.parent, null) ? null : transform.parent.gameObject; } }
		internal bool IsKept { get { return kept || (Parent != null && Parent.IsKept); } }
		internal bool IsAsset { get { return asset || (Parent != null && Parent.IsAsset); } }

		internal void SetActiveQuiet(bool value) { active = value; }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value) {
				Disable();
				active = false;
				return;
			}
			active = true;
			// Only this object's own scripts get Awake or OnEnable, even under an inactive parent;
			// Unity sends them only when the object ends up active in the hierarchy, and also to
			// the scripts of its active children.
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour mb && mb.awoken) { if (mb.enabled) PlayerLoop.Call(mb, "OnEnable"); }
				else PlayerLoop.Awaken(c);
			}
		}

		internal void Disable()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled) PlayerLoop.Call(mb, "OnDisable");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			PlayerLoop.Awaken(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls every method of that name, public or private, on each script of an active
		/// object, with the value when the method takes one parameter.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray()) {
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = PlayerLoop.FindMethod(c.GetType(), methodName, value);
					if (m == null) continue;
					received = true;
					object[] args = m.GetParameters().Length == 0 ? null : new[] { PlayerLoop.Convert(value, m.GetParameters()[0].ParameterType) };
					PlayerLoop.Invoke(m, c, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in PlayerLoop.objects)
				if (go.tag == tag && go.activeInHierarchy && !go.IsAsset) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, null);
			return StartCoroutine((IEnumerator)PlayerLoop.Invoke(m, this, null), methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var co = new Coroutine { routine = routine, methodName = methodName };
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.methodName == methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: `yield return null` waits a frame, WaitForSeconds waits scaled time.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int steppedFrame = -1;
		internal bool done;

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			if (!routine.MoveNext()) { done = true; return; }
			resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
		}
	}
}
