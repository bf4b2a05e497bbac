// Stand-in for the Unity player (not Unity itself): the host side that runs the frames, calls
// the scripts' messages and coroutines, destroys objects and loads scenes. See
// ../shared/STANDIN.md and README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> errors = new List<string>();
		public static Action<int> LoadScene = n => { };
		internal static int pendingLevel = -1;
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static bool mouseWasDown;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The scene's objects in order, for a host that looks them over.
		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.gone);

		// Takes a made object out of the scene: a template that Instantiate copies.
		public static GameObject Prefab(GameObject template)
		{
			foreach (var o in template.Tree())
			{
				objects.Remove(o);
				o.isPrefab = true;
				o.joined = false;
			}
			return template;
		}

		public static void Reset()
		{
			objects.Clear();
			errors.Clear();
			destroys.Clear();
			routines.Clear();
			pendingLevel = -1;
			mouseWasDown = false;
			Input.held.Clear();
			Input.released.Clear();
			Input.touches.Clear();
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			Input.deviceOrientation = DeviceOrientation.Unknown;
			GUI.click = null;
			GUI.typed = null;
			GUI.drawn.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Physics.touching.Clear();
			Application.loadedLevel = 0;
			Application.quitRequested = false;
			Application.platform = RuntimePlatform.Android;
			AudioSource.played.Clear();
			AudioListener.volume = 1;
			Handheld.vibrations = 0;
			Screen.width = 800;
			Screen.height = 480;
			FacebookAndroid.signedIn = TwitterAndroid.signedIn = false;
			FacebookAndroid.posts.Clear();
			TwitterAndroid.posts.Clear();
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Step()
		{
			var behaviours = Behaviours();
			foreach (var b in behaviours)
				if (!b.started && b.enabled && !b.IsGone) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0)
			{
				Time.time += Time.deltaTime;
				// In this stub FixedUpdate runs exactly once per stepped frame, while Unity runs
				// it zero or more times a frame on its own fixed timestep.
				foreach (var b in behaviours) if (Live(b)) Call(b, "FixedUpdate");
				Physics.Step();
			}
			foreach (var b in behaviours) if (Live(b)) Call(b, "Update");
			bool mouseDown = Input.held.Contains(KeyCode.Mouse0);
			if (mouseDown && !mouseWasDown && Camera.main != null
				&& Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.PositiveInfinity))
				foreach (var b in hit.transform.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnMouseDown");
			mouseWasDown = mouseDown;
			foreach (var r in routines.ToList())
				if (!r.fresh) r.Advance();
			foreach (var r in routines) r.fresh = false;
			GUI.drawn.Clear();
			// In this stub OnGUI is called once per frame, while Unity calls it once for each GUI
			// event, usually at least twice a frame for layout and repaint.
			foreach (var b in Behaviours()) if (Live(b)) Call(b, "OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList()) DestroyNow(d.obj);
			Input.released.Clear();
			GUI.click = null;
			GUI.typed = null;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (var o in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) DestroyNow(o, unload: true);
				Application.loadedLevel = level;
				LoadScene(level);
			}
		}

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(o => !o.gone).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		static bool Live(MonoBehaviour b) => b.started && b.enabled && !b.IsGone;

		public static void Error(string message)
		{
			errors.Add(message);
			Console.Error.WriteLine(message);
		}

		// Calls a message on a behaviour when it has one: with the value when the method takes a
		// parameter, else without. Returns whether a method of that name was found.
		internal static bool Call(MonoBehaviour b, string message, object value = null, bool given = false)
		{
			if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				methods[(b.GetType(), message)] = method;
			}
			if (method == null) return false;
			if (b.IsGone) return true;
			try
			{
				var parameters = method.GetParameters();
				object result = method.Invoke(b, parameters.Length == 0 ? null
					: new[] { given ? Convert(value, parameters[0].ParameterType) : parameters[0].HasDefaultValue ? parameters[0].DefaultValue : null });
				if (result is IEnumerator routine) Run(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Error(b.GetType().Name + "." + message + ": " + e.InnerException);
			}
			return true;
		}
		static object Convert(object value, Type type) =>
			value == null || type.IsInstanceOfType(value) || !(value is IConvertible) ? value : System.Convert.ChangeType(value, type);

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			r.Advance();
			r.fresh = true;
			return r.handle;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waiting;
			public bool fresh;
			public readonly Coroutine handle = new Coroutine();

			bool Waits() => waiting switch
			{
				WaitForSeconds w => Time.time < w.until,
				WWW www => !www.isDone,
				Coroutine c => !c.done,
				_ => false,
			};

			public void Advance()
			{
				if (owner.IsGone) { End(); return; }
				if (Waits()) return;
				waiting = null;
				while (stack.Count > 0)
				{
					bool more;
					try { more = stack.Peek().MoveNext(); }
					catch (Exception e)
					{
						Error(owner.GetType().Name + " coroutine: " + e);
						End();
						return;
					}
					if (!more) { stack.Pop(); continue; }
					object current = stack.Peek().Current;
					if (current is IEnumerator nested) { stack.Push(nested); continue; }
					if (current is WaitForSeconds w) w.until = Time.time + w.seconds;
					waiting = current;
					return;
				}
				End();
			}
			void End()
			{
				handle.done = true;
				routines.Remove(this);
			}
		}

		internal static void QueueDestroy(Object obj, float due)
		{
			if (obj is null || obj.IsGone) return;
			int i = destroys.FindIndex(d => ReferenceEquals(d.obj, obj));
			if (i < 0) destroys.Add((obj, due));
			else if (due < destroys[i].due) destroys[i] = (obj, due);
		}

		// A scene load leaves sounds alone; a destroy cuts those its sources started this frame.
		internal static void DestroyNow(Object obj, bool unload = false)
		{
			destroys.RemoveAll(d => ReferenceEquals(d.obj, obj));
			if (obj is null || obj.IsGone) return;
			if (obj is GameObject go)
			{
				foreach (var o in go.Tree().ToList())
				{
					foreach (var b in o.components.OfType<MonoBehaviour>()) if (b.started) Call(b, "OnDestroy");
					if (!unload) foreach (var a in o.components.OfType<AudioSource>()) a.Cut();
					o.gone = true;
					objects.Remove(o);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else obj.gone = true;
		}
	}
}
