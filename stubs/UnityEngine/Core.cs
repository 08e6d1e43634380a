// Stand-in for the Unity engine's services (Time, Input, Debug, PlayerPrefs, Resources, Application,
// Screen, Camera, SceneManager): what the scripts call, backed by the stand-in's frames and files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Reset() { time = 0f; deltaTime = 0f; frameCount = 0; }
		internal static void Advance(float dt) { frameCount++; deltaTime = dt; time += deltaTime; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		private static bool held, down, up;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always answer false, whereas Unity reports
		/// each mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		internal static void Press(Vector3 p) { mousePosition = p; held = true; down = true; }
		internal static void Release(Vector3 p) { mousePosition = p; held = false; up = true; }
		internal static void EndFrame() { down = false; up = false; keysDown.Clear(); }
		internal static void Reset() { held = false; EndFrame(); mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		/// <summary>Where the log goes; the console's error stream unless the host or a test sets it.</summary>
		public static Action<string> Sink = s => Console.Error.WriteLine(s);
		internal static void Write(string s) { Sink?.Invoke(s); }
		/// <summary>The game runs as a release build.</summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Write(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message)
		{
			Engine.Errors.Add(Convert.ToString(message));
			Write("Error: " + message);
		}
	}

	/// <summary>Kept in a JSON file whose path is the environment variable GAME_PLAYERPREFS (default: playerprefs.json in the working folder).</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static bool changed;
		private static string Path { get { return Environment.GetEnvironmentVariable("GAME_PLAYERPREFS") ?? "playerprefs.json"; } }
		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) : new Dictionary<string, string>();
				}
				return values;
			}
		}
		private static void Set(string key, string typed) { Values[key] = typed; changed = true; }
		private static string Get(string key, char type)
		{
			return Values.TryGetValue(key, out string v) && v.Length > 1 && v[0] == type ? v.Substring(2) : null;
		}
		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { changed |= Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); changed = true; }
		public static void Save()
		{
			File.WriteAllText(Path, JsonSerializer.Serialize(Values));
			changed = false;
		}
		internal static void SaveIfChanged() { if (changed) Save(); }
		/// <summary>Forgets what was read, so the next call reads the file again (as a restart would).</summary>
		public static void Reload() { values = null; changed = false; }
	}

	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	/// <summary>Text files come from the Resources folder beside the program (the game's src/Resources);
	/// a prefab is what Engine.RegisterPrefab builds for its path, else an empty object; sprites and clips are blank.</summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static string Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static void Reset() { loaded.Clear(); }

		private static string TextPath(string path)
		{
			string dir = System.IO.Path.Combine(Root, System.IO.Path.GetDirectoryName(path) ?? "");
			string file = System.IO.Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir).FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == file);
		}

		public static Object Load(string path)
		{
			string file = TextPath(path);
			if (file != null) return new TextAsset(File.ReadAllText(file)) { name = System.IO.Path.GetFileNameWithoutExtension(file) };
			return Load<GameObject>(path);
		}
		public static T Load<T>(string path) where T : Object
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (typeof(T) == typeof(TextAsset)) return Load(path) as T;
			if (typeof(T) == typeof(GameObject))
			{
				// Unity returns null for a path with no asset. Here every path yields a prefab,
				// built once per path and kept until Reset.
				if (!loaded.TryGetValue(path, out Object prefab)) loaded[path] = prefab = Engine.BuildPrefab(path);
				return (T)prefab;
			}
			if (typeof(T) == typeof(Sprite)) return new Sprite { name = name } as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = name } as T;
			return null;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested { get; private set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxEditor; } }
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.game.bubbleshooter"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		[Obsolete] public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static void OpenURL(string url) { OpenedUrls.Add(url); }
		/// <summary>
		/// This only records the request and play goes on, whereas a built Unity player shuts down
		/// (the editor ignores it).
		/// </summary>
		public static void Quit() { QuitRequested = true; }
		internal static void Reset() { OpenedUrls.Clear(); QuitRequested = false; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// These are settable here with fixed defaults, whereas Unity's Screen.width and height are
		/// read-only and follow the real window.
		/// </summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static int sleepTimeout { get; set; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go?.GetComponent<Camera>();
			}
		}
		private float UnitsPerPixel { get { return 2f * this.orthographicSize / Screen.height; } }
		/// <summary>
		/// The camera is treated as orthographic and unrotated, whereas Unity's conversion follows
		/// the camera's projection and rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = this.transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * this.UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * this.UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = this.transform.position;
			return new Vector3((p.x - c.x) / this.UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / this.UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public struct LayerMask
	{
		private static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		public int value;
		/// <summary>Unity's built-in layers, then each new name gets the next free layer.</summary>
		public static int NameToLayer(string layerName)
		{
			// Unity returns -1 for a name no layer has. Here an unknown name is added instead, so
			// the first new name gets layer 8.
			int i = names.IndexOf(layerName);
			if (i >= 0) return i;
			names.Add(layerName);
			return names.Count - 1;
		}
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name) { this.name = name; }
		public string name { get; }
		public int buildIndex { get { return Array.IndexOf(new[] { "menu", "map", "game", "mapReward", "map2" }, this.name); } }
	}

	public static class SceneManager
	{
		internal static Scene activeScene = new Scene("");
		public static Scene GetActiveScene() { return activeScene; }
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
		/// <summary>
		/// The scene loads as LoadScene does, and the returned operation carries no progress or
		/// completion state, unlike Unity, whose load runs in the background.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) { Engine.LoadScene(sceneName); return new AsyncOperation(); }
	}
}
