// Stand-in for the Unity engine's player loop. Engine is the stand-in's own class, not Unity API:
// the host and the tests use it to build scenes and prefabs, run frames, and give the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		private static List<GameObject> objects = new List<GameObject>();
		private static List<Behaviour> pendingAwake;
		private static List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static List<InvokeCall> invokes = new List<InvokeCall>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static string pendingScene;
		private static List<Action> later = new List<Action>();
		internal static bool buildingAsset;
		internal static bool inFrame;
		internal static string guiClick;

		/// <summary>Errors the scripts logged or threw, as Unity's console would show them.</summary>
		public static readonly List<string> Errors = new List<string>();

		private sealed class InvokeCall { public MonoBehaviour owner; public string method; public float at; }

		// ---- the host's and the tests' controls ----

		/// <summary>Starts afresh: no objects, no scene, empty PlayerPrefs, time at zero.</summary>
		public static void Reset()
		{
			// What was there is gone, as when play stops: each script gets OnDisable and OnDestroy,
			// and references kept by scripts' statics compare equal to null.
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.transform.parent == null).ToList()) DestroyNow(go);
			objects = new List<GameObject>();
			pendingAwake = null;
			pendingDestroy = new List<(Object, float)>();
			coroutines = new List<Coroutine>();
			invokes = new List<InvokeCall>();
			pendingScene = null;
			later = new List<Action>();
			guiClick = null;
			Errors.Clear();
			Time.Reset();
			Input.Reset();
			Physics2D.Reset();
			Application.Reset();
			SceneManager.activeScene = new Scene("");
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			Resources.Reset();
		}

		/// <summary>Registers what loading the scene of this name builds.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Registers how the prefab at this Resources path is built.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

		/// <summary>Runs frames of the given length (a 60th of a second by default).</summary>
		public static void Frames(int count, float deltaTime = 1f / 60f)
		{
			for (int i = 0; i < count; i++) Step(deltaTime);
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Seconds(float seconds, float deltaTime = 1f / 60f) { Frames(Mathf.CeilToInt(seconds / deltaTime), deltaTime); }

		public static void PressMouse(Vector3 screenPoint) { Input.Press(screenPoint); Step(1f / 60f); }
		public static void ReleaseMouse(Vector3 screenPoint) { Input.Release(screenPoint); Step(1f / 60f); }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); Step(1f / 60f); }

		/// <summary>Clicks an object, as a touch on its collider would: OnMouseDown on its scripts.</summary>
		public static void Click(GameObject target)
		{
			// Only OnMouseDown is sent, with no OnMouseUp or OnMouseUpAsButton, and the target
			// needs no collider and need not be active, whereas Unity delivers these messages only
			// to active objects with a collider under the pointer.
			foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>()) Call(m, "OnMouseDown");
			Step(1f / 60f);
		}

		/// <summary>Clicks the Button on the object at this path (see GameObject.Find), or flips its Toggle; false when neither is there.</summary>
		public static bool ClickButton(string path) { GameObject go = GameObject.Find(path); return go != null && ClickButton(go); }
		public static bool ClickButton(GameObject target)
		{
			Button b = target.GetComponent<Button>();
			Toggle t = target.GetComponent<Toggle>();
			Selectable s = (Selectable)b ?? t;
			if (s == null || !target.activeInHierarchy || !s.interactable) return false;
			Guard(() => { if (b != null) b.onClick.Invoke(); else t.isOn = !t.isOn; });
			Step(1f / 60f);
			return true;
		}

		/// <summary>Makes GUILayout.Button answer true for this label during the next frame's OnGUI.</summary>
		public static void ClickGUI(string label) { guiClick = label; Step(1f / 60f); }

		/// <summary>Tells the scripts the application is paused or quitting, as the device would.</summary>
		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// <summary>
		/// Only OnApplicationQuit is sent and every object stays in place, whereas Unity then
		/// disables and destroys the objects as the player exits.
		/// </summary>
		public static void ApplicationQuit() { Broadcast("OnApplicationQuit"); PlayerPrefs.Save(); }

		public static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed && !o.isAsset).ToList(); }

		/// <summary>Runs an SDK's callback on the next frame, as a service that answers later would.</summary>
		public static void Later(Action callback) { later.Add(callback); }

		// ---- objects and lifecycle ----

		internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (IsScript(c)) InitSerialized(c);
			if (c.isAsset || !(c is Behaviour b)) return;
			if (pendingAwake != null) pendingAwake.Add(b);
			else if (c.gameObject.activeInHierarchy) Wake(b);
		}

		private static void Wake(Behaviour b)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour m) Call(m, "Awake");
			}
			if (b.enabled && !b.enableSent && b.gameObject.activeInHierarchy)
			{
				b.enableSent = true;
				if (b is MonoBehaviour m2) Call(m2, "OnEnable");
			}
		}

		private static void Sleep(Behaviour b)
		{
			if (!b.enableSent) return;
			b.enableSent = false;
			if (b is MonoBehaviour m) Call(m, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.isAsset) return;
			if (b.enabled) { if (pendingAwake == null) Wake(b); }
			else Sleep(b);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset) return;
			List<Behaviour> all = Subtree(go).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
			foreach (Behaviour b in all)
			{
				if (nowActive)
				{
					if (pendingAwake != null) pendingAwake.Add(b);
					else Wake(b);
				}
				else if (!b.gameObject.activeInHierarchy)
				{
					Sleep(b);
					if (b is MonoBehaviour m) StopCoroutines(m);
				}
			}
		}

		private static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		/// <summary>Builds objects as a scene load does: every Awake and OnEnable runs once all of them exist.</summary>
		public static void Build(Action build)
		{
			bool outer = pendingAwake == null;
			if (outer) pendingAwake = new List<Behaviour>();
			try { build(); }
			finally
			{
				if (outer)
				{
					List<Behaviour> list = pendingAwake;
					pendingAwake = null;
					foreach (Behaviour b in list) Wake(b);
				}
			}
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original.ShallowCopy();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				if (parent != null) copy.transform.SetParent(parent, false);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
				foreach (KeyValuePair<Object, Object> pair in map.ToList()) if (pair.Value is Component c && !(c is Transform)) Remap(pair.Key, c, map);
			});
			return original is Component ? map[original] : copy;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			bool wasAsset = buildingAsset;
			buildingAsset = false;
			GameObject copy = new GameObject(source.name);
			buildingAsset = wasAsset;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			map[source] = copy;
			Transform t = copy.transform;
			if (source.transform is RectTransform srt)
			{
				RectTransform rt = copy.AddComponent<RectTransform>();
				rt.sizeDelta = srt.sizeDelta;
				t = rt;
			}
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			map[source.transform] = t;
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component n;
				if (IsScript(c)) n = (Component)Activator.CreateInstance(c.GetType(), true);
				else
				{
					n = (Component)c.ShallowCopy();
					n.destroyed = false;
				}
				if (n is Behaviour nb) { nb.awoken = nb.started = nb.enableSent = false; }
				copy.AttachComponent(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, map).transform.SetParent(t, false);
			foreach (Component c in copy.components.Skip(1)) ComponentAdded(c);
			return copy;
		}

		/// <summary>A game script, as opposed to one of the engine's own components.</summary>
		private static bool IsScript(Component c) { return c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly; }

		/// <summary>As Unity's serializer does, a script's serialized lists, arrays, strings and plain
		/// serializable objects are never null.</summary>
		private static void InitSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
				}
			}
		}

		private static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		private static void Remap(Object source, Component copy, Dictionary<Object, Object> map)
		{
			bool script = IsScript(copy);
			for (Type t = copy.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !IsSerialized(f)) continue;
					if (f.Name == "go") continue;
					f.SetValue(copy, CopyValue(f.GetValue(source), map));
				}
			}
			if (copy is Behaviour b) b.enabled = ((Behaviour)source).enabled;
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) n.Add(CopyValue(item, map));
				return n;
			}
			if (value is Events.UnityEventBase e) return e.Copy();
			return value;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			pendingDestroy.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = Subtree(go).ToList();
				foreach (GameObject g in tree)
					foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) { Sleep(b); }
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToList()) DestroyComponent(c, false);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				if (c is Behaviour b) Sleep(b);
				DestroyComponent(c, true);
			}
			else obj.destroyed = true;
		}

		private static void DestroyComponent(Component c, bool detach)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour m)
			{
				StopCoroutines(m);
				invokes.RemoveAll(i => i.owner == m);
				if (m.awoken) Call(m, "OnDestroy");
			}
			if (c is Collider2D col) Physics2D.Forget(col);
			c.destroyed = true;
			if (detach) c.gameObject.components.Remove(c);
		}

		// ---- the frame ----

		public static void Step(float deltaTime)
		{
			inFrame = true;
			try
			{
				Time.Advance(deltaTime);
				List<Action> due = later;
				later = new List<Action>();
				foreach (Action a in due) Guard(a);
				// Physics steps once per frame by the frame's length, and no script gets a
				// FixedUpdate call, whereas Unity steps physics and calls FixedUpdate on a fixed
				// timestep, zero or more times per frame.
				Physics2D.Simulate(deltaTime);
				ResumeCoroutines(YieldPhase.FixedUpdate);
				foreach (MonoBehaviour m in Live())
				{
					if (!m.started && m.awoken && m.enabled && m.gameObject.activeInHierarchy)
					{
						m.started = true;
						Call(m, "Start");
					}
				}
				// A script activated during this Update gets its first Update next frame.
				foreach (MonoBehaviour m in Live().Where(m => m.started && m.enabled && m.gameObject.activeInHierarchy).ToList())
					if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "Update");
				RunInvokes();
				ResumeCoroutines(YieldPhase.Update);
				foreach (MonoBehaviour m in Live()) if (m.started && m.enabled && m.gameObject.activeInHierarchy) Call(m, "LateUpdate");
				// OnGUI runs once per frame here, and a ClickGUI label answers only during this
				// pass, whereas Unity calls OnGUI once per GUI event, several times a frame.
				foreach (MonoBehaviour m in Live()) if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnGUI");
				guiClick = null;
				ResumeCoroutines(YieldPhase.EndOfFrame);
				foreach (var d in pendingDestroy.Where(d => d.at <= Time.time + 1e-5f).ToList())
				{
					pendingDestroy.Remove(d);
					DestroyNow(d.obj);
				}
				Input.EndFrame();
				if (pendingScene != null)
				{
					string s = pendingScene;
					pendingScene = null;
					LoadSceneNow(s);
				}
				// Any PlayerPrefs change reaches the file by the end of the frame, whereas Unity
				// writes PlayerPrefs to disk only on Save or when the application quits.
				PlayerPrefs.SaveIfChanged();
			}
			finally { inFrame = false; }
		}

		private static List<MonoBehaviour> Live()
		{
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList();
		}

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour m in Live()) if (m.gameObject.activeInHierarchy) Call(m, message, args);
		}

		internal static void LoadScene(string name)
		{
			if (inFrame) pendingScene = name;
			else LoadSceneNow(name);
		}

		private static void LoadSceneNow(string name)
		{
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.transform.parent == null && !o.dontDestroyOnLoad).ToList()) DestroyNow(go);
			pendingDestroy.RemoveAll(d => d.obj == null);
			SceneManager.activeScene = new Scene(name);
			if (scenes.TryGetValue(name, out Action build)) Build(build);
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
				if (found != null) break;
			}
			methods[(type, name, argCount)] = found;
			return found;
		}

		/// <summary>Sends a message to a script; an exception is logged, as Unity's console would, and play goes on.</summary>
		internal static void Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null || target.destroyed) return;
			if (m.GetParameters().Length == 1 && args.Length == 1 && args[0] != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])) return;
			Guard(() =>
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine) StartCoroutine(target, routine);
			});
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (Exception e) { LogException(e); }
		}

		internal static void LogException(Exception e)
		{
			Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			Debug.Write("Exception: " + e);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new InvokeCall { owner = owner, method = method, at = Time.time + time });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Any(i => i.owner == owner && i.method == method); }

		private static void RunInvokes()
		{
			foreach (InvokeCall call in invokes.ToList())
			{
				if (!invokes.Contains(call) || call.at > Time.time + 1e-5f) continue;
				if (call.owner == null) { invokes.Remove(call); continue; }
				invokes.Remove(call);
				Call(call.owner, call.method);
			}
		}

		// ---- coroutines ----

		internal enum YieldPhase { Update, FixedUpdate, EndOfFrame }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		private static void ResumeCoroutines(YieldPhase phase)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !Ready(c, phase)) continue;
				Advance(c);
			}
		}

		private static bool Ready(Coroutine c, YieldPhase phase)
		{
			object w = c.waitFor;
			if (c.startedFrame == Time.frameCount && !(w is WaitForEndOfFrame)) return false;
			switch (w)
			{
				case WaitForEndOfFrame _: return phase == YieldPhase.EndOfFrame;
				case WaitForFixedUpdate _: return phase == YieldPhase.FixedUpdate;
				case WaitForSeconds s: return phase == YieldPhase.Update && Time.time + 1e-5f >= c.waitStart + s.seconds;
				case Coroutine other: return phase == YieldPhase.Update && other.done;
				default: return phase == YieldPhase.Update;
			}
		}

		private static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner == null) { c.done = true; break; }
				IEnumerator top = c.stack.Peek();
				bool more = false;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitFor = y;
				c.waitStart = Time.time;
				c.startedFrame = Time.frameCount;
				return;
			}
			coroutines.Remove(c);
		}

		// ---- prefabs ----

		internal static GameObject BuildPrefab(string path)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try
			{
				if (prefabBuilders.TryGetValue(path, out Func<GameObject> build)) return build();
				return new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			}
			finally { buildingAsset = was; }
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal float waitStart;
		internal int startedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction { }
}
