// Stand-in for the Unity player loop (UnityEngine): the scene's objects, the lifecycle messages, the frame loop,
// Invoke, coroutines, Destroy at the end of the frame, scene loads, prefabs and Instantiate. Engine is stand-in only:
// the host calls it in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> pendingAwake;
		internal static int buildingPrefabs;

		// Exceptions a script threw; the loop logs them and goes on, as Unity does.
		public static readonly List<Exception> exceptions = new List<Exception>();

		// Empties the scene (its objects count as destroyed), the timers and the registries (a fresh start for each test).
		public static void Reset()
		{
			// The old scene's objects are gone: they equal null (a static reference to one, too).
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); loads.Clear(); scenes.Clear();
			exceptions.Clear(); Resources.assets.Clear(); PlayerPrefs.Reset(); Input.Reset(); GUI.Reset();
			Application.urls.Clear(); Application.quitRequested = false; Application.loadedLevelName = "";
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			pendingAwake = null; buildingPrefabs = 0;
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		// Builds a scene at once; Awake and OnEnable run after all its objects are made and wired.
		public static void LoadScene(string name, bool additive)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded"); return; }
			if (!additive)
				foreach (GameObject go in objects.ToArray())
					if (go && go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = additive ? Application.loadedLevelName : name;
			Build(builder);
		}

		// Runs a builder with Awake and OnEnable held back until it is done, as a scene load does.
		public static void Build(Action builder)
		{
			bool outer = pendingAwake == null;
			if (outer) pendingAwake = new List<Component>();
			try { builder(); }
			finally
			{
				if (outer)
				{
					List<Component> list = pendingAwake;
					pendingAwake = null;
					foreach (Component c in list) Wake(c);
				}
			}
		}

		// Objects made inside a prefab scope are prefabs: out of the scene, never awake.
		public static void BuildPrefab(Action builder)
		{
			buildingPrefabs++;
			try { builder(); } finally { buildingPrefabs--; }
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.isPrefab) return;
			if (pendingAwake != null) pendingAwake.Add(c);
			else Wake(c);
		}

		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (!c || !c.gameObject.activeInHierarchy) return;
			if (mb != null && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (go.isPrefab || !c) continue;
				if (nowActive) Wake(c);
				else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable", null);
			}
			if (!nowActive) coroutines.RemoveAll(co => co.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			return null;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		// Calls the named method of a component if it has one (with the value when it takes one); an IEnumerator
		// result runs as a coroutine. Returns whether there was such a method.
		internal static bool Call(Component c, string name, object value)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				exceptions.Add(e.InnerException);
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb && mb.enabled && go.activeInHierarchy) yield return mb;
				}
			}
		}

		// Sends a message to every object in the scene (OnApplicationQuit, OnApplicationPause and the like).
		public static void SendToAll(string name, object value)
		{
			foreach (GameObject go in objects.ToArray())
				if (go) foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, name, value);
		}

		// One frame of dt seconds, in Unity's order.
		public static void RunFrame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour mb in Live().ToArray())
				if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in Live().ToArray()) Call(mb, "FixedUpdate", null);
			foreach (MonoBehaviour mb in Live().ToArray()) Call(mb, "Update", null);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.time > Time.time || !invokes.Contains(inv)) continue;
				if (inv.repeat >= 0) inv.time += Math.Max(inv.repeat, 0.0001f); else invokes.Remove(inv);
				if (inv.owner) Call(inv.owner, inv.method, null); else invokes.Remove(inv);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.waitUntil <= Time.time) Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (MonoBehaviour mb in Live().ToArray()) Call(mb, "LateUpdate", null);
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live().ToArray()) Call(mb, "OnGUI", null);
			GUI.EndFrame();
			while (loads.Count > 0)
			{
				KeyValuePair<string, bool> l = loads[0];
				loads.RemoveAt(0);
				LoadScene(l.Key, l.Value);
			}
			// After the loads, so an object a load's Awake destroys never starts.
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { exceptions.Add(ex); Debug.LogError(ex.ToString()); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = e.Current;
				if (y is WaitForSeconds) { co.waitUntil = Time.time + ((WaitForSeconds)y).seconds; return; }
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitUntil = Time.time;
				return;
			}
			co.done = true;
		}

		internal static void QueueLoad(string name, bool additive) { loads.Add(new KeyValuePair<string, bool>(name, additive)); }

		internal static void QueueDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) Gone(c, wasActive);
				// Marked gone only after every OnDestroy: a script may still read its siblings there.
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			Component comp = (Component)obj;
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			Gone(comp, comp.gameObject.activeInHierarchy);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		static void Gone(Component c, bool wasActive)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (wasActive && mb != null && mb.enabled) Call(mb, "OnDisable", null);
			if (mb != null && mb.awoken) Call(mb, "OnDestroy", null);
			invokes.RemoveAll(i => i.owner == c);
			coroutines.RemoveAll(co => co.owner == c);
		}

		// Instantiate: a deep copy of the hierarchy; references into the original point into the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				buildingPrefabs++;
				copy = CopyTree(src, null, map);
				buildingPrefabs--;
				foreach (KeyValuePair<Object, Object> p in map.ToArray())
					if (p.Key is Component) CopyFields((Component)p.Key, (Component)p.Value, map);
				copy.name = src.name + "(Clone)";
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
				foreach (GameObject go in map.Values.OfType<GameObject>())
				{
					go.isPrefab = false;
					objects.Add(go);
					foreach (Component c in go.components) Added(c);
				}
			});
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer;
			if (!src.activeSelf) go.SetActive(false);
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || !c) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Script components copy their public and [SerializeField] fields; engine components copy all their state.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "m_GameObject" || f.Name == "awoken" || f.Name == "started" || f.Name == "destroyed" || f.IsInitOnly) continue;
					if (script && t.Assembly != typeof(Engine).Assembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : (o is Material ? new Material((Material)o) : o); }
			Array a = v as Array;
			if (a != null)
			{
				Array c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) c.SetValue(CopyValue(a.GetValue(i), map), i);
				return c;
			}
			return v;
		}
	}
}
