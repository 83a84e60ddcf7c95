// Stand-in for the Unity engine: MonoBehaviour, coroutines, Invoke, and the frame loop that runs the scripts.
//
// Entry for the start and tests: UnityEngine.PlayerLoop
//   PlayerLoop.RegisterScene("Name", () => { ...build root objects... });  Application.LoadLevel*("Name") builds it.
//       While the builder runs, Awake/OnEnable wait until it returns (as fields of scene objects are set before Awake).
//   PlayerLoop.RegisterResource("Name", () => asset);  Resources.Load("Name", type) returns it. GameObjects made in the
//       factory are assets (prefabs): outside the scene, no messages; Object.Instantiate makes live copies.
//   PlayerLoop.PersistentDataPath = folder;             Application.persistentDataPath (PlayerPrefs file lives there).
//   PlayerLoop.RunFrame();                              one frame: Time advances by 1/Application.targetFrameRate
//       (1/40 s when unset) times Time.timeScale; Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, then end of frame
//       (Destroy, level loads, quit). The start calls it paced to real time, tests call it without waiting.
//   PlayerLoop.QuitRequested                            true at the end of the frame Application.Quit was called in
//       (OnApplicationQuit sent, PlayerPrefs saved); the start then stops calling RunFrame.
//   PlayerLoop.SendApplicationPause(bool)               sends OnApplicationPause to the running scripts.
//   PlayerLoop.Reset()                                  destroys every object (OnDisable/OnDestroy), drops pending calls
//       and the clock (tables stay).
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

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float waitUntil;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			PlayerLoop.coroutines.Add(co);
			PlayerLoop.Step(co);
			return co;
		}
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, 1) ?? PlayerLoop.FindMethod(GetType(), methodName, 0);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null));
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine co in PlayerLoop.coroutines)
				if (co.owner == (object)this) co.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName)
		{
			PlayerLoop.invokes.RemoveAll(c => c.owner == (object)this && c.method == methodName);
		}
		public bool IsInvoking(string methodName)
		{
			return PlayerLoop.invokes.Exists(c => c.owner == (object)this && c.method == methodName);
		}
	}

	public static class PlayerLoop
	{
		internal class Call { internal MonoBehaviour owner; internal string method; internal float due, rate; }
		class Load { internal string name; internal bool additive; internal AsyncOperation op; }

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static bool buildingAsset;
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Load> loads = new List<Load>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static int deferDepth;
		static bool quitPending;
		static double fixedTime;

		public static bool QuitRequested { get; private set; }
		public static string PersistentDataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; PlayerPrefs.Reset(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string name, Func<Object> build)
		{
			buildingAsset = true;
			try { resources[name] = build(); }
			finally { buildingAsset = false; }
		}
		internal static Object LoadResource(string name, Type type)
		{
			Object o;
			return resources.TryGetValue(name, out o) && type.IsInstanceOfType(o) ? o : null;
		}

		public static void Reset()
		{
			// The scripts are told they are going away (OnDisable, OnDestroy), as when the player ends.
			foreach (GameObject go in gameObjects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			foreach (GameObject go in gameObjects)
				foreach (Component c in go.components) c.destroyed = true;
			foreach (GameObject go in gameObjects) go.destroyed = true;
			gameObjects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear(); deferred.Clear();
			deferDepth = 0; quitPending = false; QuitRequested = false; fixedTime = 0;
			Time.Reset();
			Application.Reset();
			SystemInfo.Reset();
			PlayerPrefs.Reset();
		}

		public static void RunFrame()
		{
			Time.Advance(1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 40));
			foreach (MonoBehaviour b in Running())
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			float dt = Time.deltaTime;
			// Steps run until the fixed clock catches up with Time.time, with no cap; Unity limits
			// a frame's catch-up by Time.maximumDeltaTime.
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.SetFixed(true, (float)fixedTime);
				foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Send(b, "FixedUpdate");
				Time.SetFixed(false, (float)fixedTime);
			}
			foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Send(b, "Update");
			foreach (Call c in invokes.ToArray())
			{
				if (Object.IsNull(c.owner)) { invokes.Remove(c); continue; }
				if (Time.time < c.due || !invokes.Contains(c)) continue;
				if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
				MethodInfo m = FindMethod(c.owner.GetType(), c.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + c.owner.GetType().Name + "." + c.method + " couldn't be called.");
				else Invoke(c.owner, m, null);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.frame < Time.frameCount && Ready(co)) Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Send(b, "LateUpdate");
			EndOfFrame();
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Running()) if (Runs(b)) Send(b, "OnApplicationPause", paused);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in gameObjects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
		static bool Runs(MonoBehaviour b) { return b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static bool Ready(Coroutine co)
		{
			if (Object.IsNull(co.owner) || !co.owner.gameObject.activeInHierarchy) { co.done = true; return false; }
			if (co.wait is WaitForSeconds) return Time.time >= co.waitUntil;
			if (co.wait is AsyncOperation) return ((AsyncOperation)co.wait).isDone;
			if (co.wait is WWW) return ((WWW)co.wait).isDone;
			if (co.wait is Coroutine) return ((Coroutine)co.wait).done;
			return true;
		}

		internal static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			try
			{
				if (co.routine.MoveNext())
				{
					co.wait = co.routine.Current;
					if (co.wait is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)co.wait).seconds;
					return;
				}
			}
			catch (Exception e) { Debug.LogException(e); }
			co.done = true;
			foreach (Coroutine waiter in coroutines.ToArray())
				if (!waiter.done && waiter.wait == (object)co && Ready(waiter)) Step(waiter);
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length == args && !c.IsGenericMethodDefinition) { m = c; break; }
			return methods[key] = m;
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), message, args.Length);
			if (m != null) Invoke(b, m, args.Length == 0 ? null : args);
		}

		// Awake then OnEnable, at once or when the scene/clone being built is complete.
		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || c.gameObject.isAsset || b.awoken) return;
			if (deferDepth > 0) { deferred.Add(b); return; }
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void Deferred(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { deferDepth--; }
			if (deferDepth > 0) return;
			MonoBehaviour[] list = deferred.ToArray();
			deferred.Clear();
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
		}

		static void Subtree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.transform.children) Subtree(t.gameObject, into);
		}

		// Applies a change of active state or parent and sends OnEnable/OnDisable (and a first Awake) where it changed.
		internal static void ChangeActive(GameObject go, Action change)
		{
			List<GameObject> nodes = new List<GameObject>();
			Subtree(go, nodes);
			bool[] before = nodes.ConvertAll(n => n.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i].isAsset || nodes[i].activeInHierarchy == before[i]) continue;
				foreach (Component c in nodes[i].components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					if (before[i])
					{
						if (b.awoken && b.enabled) Send(b, "OnDisable");
						b.StopAllCoroutines();
					}
					else if (!b.awoken) Wake(b);
					else if (b.enabled) Send(b, "OnEnable");
				}
			}
		}

		internal static void EnableChanged(MonoBehaviour b)
		{
			if (b.awoken) Send(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
				if (b != null && b.awoken) Send(b, "OnDestroy");
				obj.destroyed = true;
				if (c != null) c.gameObject.components.Remove(c);
				return;
			}
			ChangeActive(go, () => go.dying = true);
			go.transform.Unparent();
			List<GameObject> nodes = new List<GameObject>();
			Subtree(go, nodes);
			foreach (GameObject n in nodes)
				foreach (Component c in n.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, "OnDestroy");
			foreach (GameObject n in nodes)
			{
				foreach (Component c in n.components) c.destroyed = true;
				n.destroyed = true;
				gameObjects.Remove(n);
			}
		}

		internal static AsyncOperation LoadLevel(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			if (scenes.ContainsKey(name)) loads.Add(new Load { name = name, additive = additive, op = op });
			else
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				op.isDone = true;
			}
			return op;
		}

		internal static void Quit() { quitPending = true; }

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			foreach (Load l in loads.ToArray())
			{
				loads.Remove(l);
				if (!l.additive)
				{
					foreach (GameObject go in gameObjects.ToArray())
						if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
				}
				Application.loadedLevelName = l.name;
				Deferred(scenes[l.name]);
				l.op.isDone = true;
			}
			if (quitPending && !QuitRequested)
			{
				foreach (MonoBehaviour b in Running()) if (Runs(b)) Send(b, "OnApplicationQuit");
				PlayerPrefs.Save();
				QuitRequested = true;
			}
		}
	}

	// Copies a GameObject tree for Object.Instantiate: public and [SerializeField] fields (shallow; arrays and lists
	// copied), references into the copied tree pointed at the copy, as Unity does.
	static class Cloner
	{
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			PlayerLoop.Deferred(() =>
			{
				copy = CopyTree(original, null, map);
				copy.name = original.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
			});
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			if (!src.activeSelf) go.SetActive(false);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
				PlayerLoop.Wake(n);
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		internal static object CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = t.Assembly == typeof(Object).Assembly && t != typeof(MonoBehaviour);
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || engine || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			return dst;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object mapped;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
			if (v is Array && (v.GetType().GetElementType() == typeof(object) || typeof(Object).IsAssignableFrom(v.GetType().GetElementType())))
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			// Clone is shallow, so elements that are class instances are shared by both arrays;
			// Unity gives the copy its own instance of each serializable element.
			if (v is Array) return ((Array)v).Clone();
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(Remap(e, map));
				return l;
			}
			// Any other reference is shared by original and copy. A [Serializable] class instance
			// gets no copy of its own, which Unity would make. A public field of a type Unity does
			// not serialize, such as a Dictionary, is handed over here; in Unity the copy keeps
			// its own initial value.
			return v;
		}
	}
}
