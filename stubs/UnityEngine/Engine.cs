// Stand-in for the Unity engine's player loop (UnityEngine). Not a Unity API: this is the part of
// the stand-in that the host program (example/) drives in Unity's place. It keeps the scene's
// objects, loads scenes through builders the host registers, copies prefabs for Instantiate and
// runs frames: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, then destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Engine.Routine routine;
	}

	public static class Engine
	{
		internal class Routine
		{
			public IEnumerator body;
			public string name;
			public bool done;
			public int resumeFrame;
			public float resumeTime;
			public Routine waitFor;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		static int building;
		static string pendingLevel;
		static float fixedTime;

		/// <summary>Every exception a script threw; Unity logs them and goes on, and so does this.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>Registers the builder that makes a scene's objects when the scene is loaded.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
			if (!sceneOrder.Contains(name))
				sceneOrder.Add(name);
		}

		/// <summary>Makes what Resources.Load(name) returns: a prefab the host built.</summary>
		public static void AddResource(string name, Object asset) { resources[name] = asset; }

		/// <summary>Runs a builder with the life cycle held back, then wakes what it made, as a scene load does.</summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0)
				WakeFrom(first);
		}

		/// <summary>Turns a built hierarchy into a prefab: out of the scene, never woken, only copied.</summary>
		public static GameObject MakeAsset(GameObject root)
		{
			root.isAsset = true;
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
				objects.Remove(t.gameObject);
			return root;
		}

		/// <summary>Clears everything: objects, time, input, prefs file, as for a fresh start of the player.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			sceneOrder.Clear();
			resources.Clear();
			exceptions.Clear();
			pendingLevel = null;
			quitRequested = false;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Random.seed = 0;
			PlayerPrefs.Open(prefsPath);
		}

		/// <summary>Loads a scene now (the first one); LoadLevel during play waits for the next frame.</summary>
		public static void LoadLevelNow(string name)
		{
			pendingLevel = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null && !go.persistent)
					DestroyNow(go);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			Build(build);
			foreach (GameObject go in objects.ToArray())
				go.SendMessage("OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>One frame of dt seconds of real time.</summary>
		public static void Frame(float dt)
		{
			if (pendingLevel != null)
				LoadLevelNow(pendingLevel);
			Time.Advance(dt);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
			}
			Time.deltaTime = frameDelta;
			Broadcast("Update");
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				foreach (Routine r in mb.routines.ToArray())
					if (!r.done && Due(r))
						Step(mb, r);
				mb.routines.RemoveAll(r => r.done);
				foreach (KeyValuePair<string, float> inv in mb.invokes.ToArray())
					if (Time.time >= inv.Value && mb)
					{
						mb.invokes.Remove(inv);
						Invoke(mb, inv.Key, null);
					}
			}
			Broadcast("LateUpdate");
			Input.EndFrame();
			while (destroyQueue.Count > 0)
			{
				Object[] due = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in due)
					DestroyNow(o);
			}
		}

		/// <summary>Runs frames of a fixed step until the given seconds of real time have passed.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = 0, n = Mathf.Max(1, Mathf.RoundToInt(seconds / step)); i < n; i++)
				Frame(step);
		}

		static bool Live(MonoBehaviour mb) { return mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb))
					Call(mb, method, null);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			behaviours.Add(mb);
			if (building == 0 && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
				Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabled && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable", null);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.awoken)
				Wake(mb);
			else
				Call(mb, "OnEnable", null);
		}

		static void WakeFrom(int first)
		{
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go && !go.isAsset && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken)
							Wake((MonoBehaviour)c);
		}

		/// <summary>After SetActive or a new parent: OnEnable or OnDisable down the hierarchy.</summary>
		internal static void ActivationChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive || go.isAsset || building > 0)
				return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (!Reaches(mb.transform, go.transform))
					continue;
				if (now && mb.enabled)
					Enable(mb);
				else if (now && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
				else if (!now && mb.awoken)
				{
					if (mb.enabled)
						Call(mb, "OnDisable", null);
					mb.StopAllCoroutines();
				}
			}
		}

		/// <summary>True when every object from t up to top is itself active.</summary>
		static bool Reaches(Transform t, Transform top)
		{
			for (; t != top; t = t.parent)
				if (!t.gameObject.activeSelf)
					return false;
			return true;
		}

		static void DestroyNow(Object o)
		{
			if (!o)
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy)
						Call(mb, "OnDisable", null);
					Call(mb, "OnDestroy", null);
				}
				c.gameObject.components.Remove(c);
				behaviours.Remove(mb);
				c.destroyed = true;
				return;
			}
			bool active = go.activeInHierarchy;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				foreach (Component c in t.gameObject.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken)
					{
						if (active && mb.enabled && mb.gameObject.activeInHierarchy)
							Call(mb, "OnDisable", null);
						Call(mb, "OnDestroy", null);
					}
				}
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				foreach (Component c in t.gameObject.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour)
					{
						behaviours.Remove((MonoBehaviour)c);
						((MonoBehaviour)c).StopAllCoroutines();
						((MonoBehaviour)c).invokes.Clear();
					}
				}
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			go.transform.SetParentKeepLocal(null);
		}

		// ---- messages and reflection ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						list.Add(m);
			return methodCache[key] = list.ToArray();
		}

		/// <summary>Calls a script's method by name as SendMessage does; false when it has none.</summary>
		internal static bool Call(Component target, string name, object value)
		{
			MethodInfo chosen = null;
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value))
				{
					chosen = m;
					break;
				}
				if (ps.Length == 0 && chosen == null)
					chosen = m;
			}
			if (chosen == null)
				return false;
			try
			{
				chosen.Invoke(target, chosen.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		/// <summary>Calls a method by name and gives back its result (for coroutines started by name).</summary>
		internal static object Invoke(Component target, string name, object value)
		{
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				int n = m.GetParameters().Length;
				if (n == (value == null ? 0 : 1) || (n == 1 && value == null))
				{
					try { return m.Invoke(target, n == 0 ? null : new object[] { value }); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
				}
			}
			Debug.LogError("Method " + name + " not found on " + target.GetType().Name);
			return null;
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { body = body, name = name };
			owner.routines.Add(r);
			Step(owner, r);
			return new Coroutine { routine = r };
		}

		static bool Due(Routine r)
		{
			if (Time.frameCount < r.resumeFrame)
				return false;
			if (r.waitFor != null)
				return r.waitFor.done;
			return Time.time >= r.resumeTime;
		}

		static void Step(MonoBehaviour owner, Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || r.done)
			{
				r.done = true;
				return;
			}
			object y = r.body.Current;
			r.resumeFrame = Time.frameCount + 1;
			r.waitFor = y is Coroutine ? ((Coroutine)y).routine : null;
			r.resumeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
		}

		// ---- Instantiate ----

		/// <summary>Copies the hierarchy, places the copy, then wakes it.</summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			int first = objects.Count;
			building++;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
				if (place != null)
					place(copy.transform);
			}
			finally { building--; }
			if (building == 0)
				WakeFrom(first);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(nc);
					if (nc is MonoBehaviour)
						behaviours.Add((MonoBehaviour)nc);
					map[c] = nc;
				}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
			return copy;
		}

		/// <summary>
		/// Copies what Unity would serialize: every field of the stand-ins' own components, and the
		/// public or [SerializeField] fields of the game's scripts. References into the copied
		/// hierarchy are pointed at the copy.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool stub = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly && !stub)
						continue;
					if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
			if (to is Behaviour)
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>Marks a method that a PhotonView may call by name (Unity 4's networking attribute).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }
}

namespace AOT
{
	/// <summary>Unity's marker for methods called back from native code (unused here).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}
}
