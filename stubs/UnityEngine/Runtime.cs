// Stand-in for Unity's runtime services (UnityEngine): time, input, screen, PlayerPrefs (kept in a
// file the host names), Application (an Android player; scene loads go to Engine), Resources,
// Physics (ray casts against colliders' boxes only: no simulation), and the device services. What
// the host sets (keys, touches, axes, internet) is set through the members marked for the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			frameCount++;
		}

		internal static void Reset()
		{
			time = realtimeSinceStartup = deltaTime = 0;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public enum KeyCode { None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch touch;
		static bool touching;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// This stub ignores the index and always returns its one touch; Unity returns the touch at
		/// that index.
		/// </summary>
		public static Touch GetTouch(int index) { return touch; }

		/// <summary>For the host: a key that is down for the next frame only.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>For the host: an axis value, kept until changed.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>For the host: where the finger is (or that it was lifted, with Ended).</summary>
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch.deltaPosition = touching ? position - touch.position : Vector2.zero;
			touch.position = position;
			touch.phase = phase;
			touching = phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
		}

		internal static void EndFrame() { keysDown.Clear(); }

		internal static void Reset()
		{
			keysDown.Clear();
			axes.Clear();
			touching = false;
			touch = new Touch();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>A phone in landscape.</summary>
	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 in this stub; Unity reports the size of the
		/// actual display or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>Kept in the file the host names, written at each change so that it survives a restart.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file == null || !File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] part = line.Split('\t');
				if (part.Length != 3)
					continue;
				string key = Unescape(part[1]), text = Unescape(part[2]);
				if (part[0] == "i")
					values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (part[0] == "f")
					values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else
					values[key] = text;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static void Save()
		{
			if (file == null)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}

		static void Set(string key, object value) { values[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// This stub always reports Android; Unity reports the platform the player actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool runInBackground;
		public static int targetFrameRate = -1;

		/// <summary>The host turns the internet off and on here.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the scene at the start of the next frame, through the builder the host registered.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		public static void Quit()
		{
			Debug.Log("Application: quit");
			Engine.quitRequested = true;
		}

		internal static void Reset()
		{
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			loadedLevelName = null;
			loadedLevel = -1;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			return Engine.resources.TryGetValue(path, out asset) ? asset : null;
		}

		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		/// <summary>The slab test: where the ray enters the box, if it does.</summary>
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0)
				return false;
			distance = Math.Max(near, 0);
			return true;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>Nothing collides here (no simulation), so there is nothing to ignore.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }

		/// <summary>Against the boxes of the active, enabled colliders; the nearest hit wins.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				float d;
				if (c.enabled && c.bounds.IntersectRay(ray, out d) && d <= distance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}
	}

	public struct LayerMask
	{
		/// <summary>Unity's built-in layers and the game's own ("Ball").</summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "Ball" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>
		/// This stub always reports true; Unity reports whether the device can vibrate.
		/// </summary>
		public static bool supportsVibration { get { return true; } }
	}

	/// <summary>The device: a vibration is only printed.</summary>
	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld: vibrate"); }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	/// <summary>The social platform: a sign-in stand-in that lets a local user in.</summary>
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social: local user signed in");
				callback(true);
			}
		}

		/// <summary>
		/// Each read builds a new user object in this stub, and its sign-in always succeeds.
		/// </summary>
		public static ILocalUser localUser { get { return new LocalUser(); } }
		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
	}

	/// <summary>Writes to standard output, as the player's log would.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }

		public static void LogException(Exception exception)
		{
			Engine.exceptions.Add(exception);
			Console.WriteLine("Exception: " + exception);
		}
	}
}
