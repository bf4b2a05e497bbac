// Stand-in for the Unity engine (not Unity itself): objects, components, messages and copies,
// only what the scripts call. See ../shared/STANDIN.md and README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool gone;
		internal virtual bool IsGone => gone;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.IsGone, bNull = b is null || b.IsGone;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsGone;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// This stub gives only the name, while Unity's Object.ToString adds the type in brackets
		/// after it.
		/// </summary>
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(map, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is Component made) made.CopyFieldsFrom((Component)pair.Key, map);
			foreach (GameObject go in map.Values.OfType<GameObject>().ToList()) go.Join();
			return original is Component ? map[original] : copy;
		}
		public static void Destroy(Object obj) => Player.QueueDestroy(obj, Time.time);
		public static void Destroy(Object obj, float seconds) => Player.QueueDestroy(obj, Time.time + seconds);
		public static void DestroyImmediate(Object obj) => Player.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null) go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, isPrefab, joined;
		string _name;
		public override string name { get => _name; set => _name = value; }
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool join)
		{
			_name = name;
			Add(new Transform());
			if (join) Join();
		}

		internal void Join()
		{
			if (joined) return;
			joined = true;
			Player.objects.Add(this);
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Player.Call(b, "Awake");
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = Add((Component)Activator.CreateInstance(type));
			if (joined && c is MonoBehaviour b) Player.Call(b, "Awake");
			return c;
		}
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.gone && type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponentInChildren(Type type) =>
			GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();

		public void SendMessage(string methodName) => Send(methodName, null, false);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true);
		public void BroadcastMessage(string methodName, object value)
		{
			if (!Receive(methodName, value, true))
				Player.Error("BroadcastMessage " + methodName + " has no receiver!");
		}
		void Send(string methodName, object value, bool given)
		{
			bool got = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				got |= Player.Call(b, methodName, value, given);
			if (!got) Player.Error("SendMessage " + methodName + " has no receiver!");
		}
		bool Receive(string methodName, object value, bool given)
		{
			bool got = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				got |= Player.Call(b, methodName, value, given);
			foreach (var t in transform.children.ToList())
				got |= t.gameObject.Receive(methodName, value, given);
			return got;
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			GameObject found = Player.objects.FirstOrDefault(o => !o.gone && o.name == path[0] && (path.Length == 1 || o.transform.parent == null));
			for (int i = 1; found != null && i < path.Length; i++)
				found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(o => !o.gone && o.name == path[i]);
			return found;
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		internal GameObject CopyTree(Dictionary<Object, Object> map, Transform parent)
		{
			// In this stub the copied root keeps the original's name, while Unity's Instantiate
			// appends "(Clone)" to it.
			var copy = new GameObject(name, false) { tag = tag };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetLocal(transform, parent);
			foreach (var c in components.Skip(1))
				if (!c.gone) map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (var t in transform.children)
				t.gameObject.CopyTree(map, copy.transform);
			return copy;
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsGone => gone || gameObject == null || gameObject.gone;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => IsGone ? throw new MissingReferenceException(GetType().Name + " has been destroyed but is still being read.") : gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUIText guiText => gameObject.guiText;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

		// A copy made by Instantiate takes every field of its original; references into the
		// copied hierarchy are pointed at their copies.
		internal virtual void CopyFieldsFrom(Component original, Dictionary<Object, Object> map)
		{
			// Here every instance field is copied, private and non-serialized ones included, while
			// Unity's Instantiate copies only serialized fields and leaves the rest at their
			// initial values.
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(this, Remap(f.GetValue(original), map));
		}
		/// <summary>
		/// In this stub a List, or an array with no entry inside the copied hierarchy, is shared by
		/// reference between the original and the copy. Unity gives the copy its own serialized
		/// collections, with references remapped.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
			if (value is Object[] array && array.Any(e => e is not null && map.ContainsKey(e)))
			{
				var copied = (Object[])array.Clone();
				for (int i = 0; i < copied.Length; i++)
					if (copied[i] is not null && map.TryGetValue(copied[i], out var c)) copied[i] = c;
				return copied;
			}
			return value;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine) => Player.Run(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Player.Run(this, routine);
		public static void print(object message) => Debug.Log(message);
		internal override void CopyFieldsFrom(Component original, Dictionary<Object, Object> map)
		{
			base.CopyFieldsFrom(original, map);
			started = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}
