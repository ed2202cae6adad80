// Plain stand-in for the Unity engine: the host side. It keeps the scene's objects, runs frames
// (Start, mouse messages, Update, coroutines, LateUpdate, triggers, OnGUI, destroys, level loads),
// builds scenes through builders registered by name, and deep-copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static string building;
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject hovered, pressed;

		/// <summary>Where print, Debug.Log, scene loads and clips go; each line carries the frame number.</summary>
		public static Action<string> output = Console.WriteLine;
		public static int frame;

		public static void Log(string text) { output("[" + frame + "] " + text); }
		public static void Register(string scene, Action builder) { scenes[scene] = builder; }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

		/// <summary>A template object outside the scene: it gets no messages until instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Drops every object, kept ones too, and all pending work: a fresh start for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); pendingAwake.Clear(); touching.Clear();
			hovered = pressed = null; pendingLevel = null; building = null;
			frame = 0; Time.frameCount = 0; Time.levelLoadTime = 0;
			Input.Clear();
		}

		/// <summary>Builds the named scene now, as LoadLevel does at the end of a frame.</summary>
		public static bool LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				Log("unknown scene " + name);
				return false;
			}
			foreach (GameObject go in objects.ToList()) if (!go.keep && go.transform.parent == null) Kill(go);
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			touching.Clear(); hovered = pressed = null;
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			Log("load " + name);
			building = name;
			try { builder(); }
			finally { building = null; }
			List<MonoBehaviour> awake = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (MonoBehaviour b in awake) if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
			return true;
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Step()
		{
			frame++;
			Time.frameCount = frame;
			Input.BeginFrame();
			MouseMessages();
			foreach (MonoBehaviour b in Live())
			{
				// Once LoadLevel sets pendingLevel, this frame's remaining Start, Update and
				// LateUpdate calls, coroutines, triggers and OnGUI are skipped, whereas Unity
				// still finishes the frame for every script before the load.
				if (pendingLevel != null) break;
				if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			}
			RunPass("Update");
			if (pendingLevel == null) RunCoroutines();
			RunPass("LateUpdate");
			if (pendingLevel == null) Triggers();
			// OnGUI runs once per frame here, whereas Unity may call it several times per frame,
			// once for each GUI event such as layout and repaint.
			if (pendingLevel == null) { GUI.Begin(); RunPass("OnGUI"); }
			foreach (var d in destroyQueue.Where(d => d.Value <= Time.time + 1e-4f).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void RunPass(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (pendingLevel != null) return;
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, message);
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || c.gameObject.prefab) return;
			// While a scene builder or a clone is being built, the behaviour is only queued, and
			// Awake and OnEnable come after the build, whereas Unity's AddComponent calls Awake
			// before it returns.
			if (building != null) pendingAwake.Add(b);
			else if (c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.prefab || building != null) return;
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				if (t.gameObject.activeInHierarchy != active) continue;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (active) { if (!b.awoken) Wake(b); else if (b.enabled) Call(b, "OnEnable"); }
					else
					{
						coroutines.RemoveAll(c => c.owner == b);
						if (b.awoken && b.enabled) Call(b, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null || !m.awoken || !b.gameObject.activeInHierarchy) return;
			Call(m, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parentTransform?.children.Remove(go.transform);
				go.transform.parentTransform = null;
				Kill(go);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				// Destroying a single component calls neither OnDisable nor OnDestroy on it here,
				// whereas Unity calls both on a destroyed MonoBehaviour.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(k => k.owner == c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				foreach (Component c in t.gameObject.components)
				{
					// Only OnDestroy is sent here: an enabled, active behaviour gets no OnDisable
					// first, as it would in Unity.
					if (c is MonoBehaviour m && m.awoken && !c.destroyed) Call(m, "OnDestroy");
					c.destroyed = true;
				}
				t.gameObject.destroyed = true;
			}
			coroutines.RemoveAll(k => k.owner.destroyed);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[key] = found;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		/// <summary>Calls a message method by name if the behaviour has one; an IEnumerator result runs as a coroutine.</summary>
		public static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), message, args.Length);
			if (m == null) return;
			object result = Invoke(b, m, args.Length == 0 ? null : args);
			if (result is IEnumerator e) b.StartCoroutine(e);
		}

		static void Send(GameObject go, string message, params object[] args)
		{
			if (go == null) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && b.isActiveAndEnabled) Call(b, message, args);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static IEnumerator InvokeLater(MonoBehaviour b, string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(b, methodName);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (pendingLevel != null) return;
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.waitUntil != null && !c.waitUntil()) continue;
				Advance(c);
			}
		}

		static void Advance(Coroutine c)
		{
			c.waitUntil = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext())
				{
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) { float until = Time.time + w.seconds; c.waitUntil = () => Time.time >= until - 1e-4f; }
				else if (y is Coroutine other) c.waitUntil = () => other.done;
				else if (y is WWW www) c.waitUntil = () => www.isDone;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		// ---- input messages ----

		static void MouseMessages()
		{
			GameObject hit = UnderMouse(Input.mousePosition);
			if (hit != hovered)
			{
				GameObject old = hovered;
				hovered = hit;
				Send(old, "OnMouseExit");
				Send(hit, "OnMouseEnter");
			}
			if (hit != null) Send(hit, "OnMouseOver");
			if (Input.GetMouseButtonDown(0))
			{
				pressed = hit;
				Send(pressed, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed != null) Send(pressed, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				GameObject was = pressed;
				pressed = null;
				Send(was, "OnMouseUp");
				if (hit == was) Send(was, "OnMouseUpAsButton");
			}
		}

		/// <summary>The GUI element under a screen point (the nearest in z), else a collider seen from Camera.main.</summary>
		public static GameObject UnderMouse(Vector3 point)
		{
			GUIElement best = null;
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.activeInHierarchy))
				foreach (GUIElement g in go.components.OfType<GUIElement>())
					if (g.enabled && g.HitTest(point) && (best == null || g.transform.position.z >= best.transform.position.z)) best = g;
			if (best != null) return best.gameObject;
			Camera cam = Camera.main;
			if (cam == null) return null;
			Collider near = null;
			float nearDepth = float.MaxValue;
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.activeInHierarchy))
				foreach (Collider col in go.components.OfType<Collider>())
				{
					Rect r;
					float depth;
					// A collider is hit when the mouse lies inside the screen rectangle of its
					// projected bounds, with the nearest centre depth winning, rather than by
					// Unity's physics raycast against the collider's shape.
					if (col.enabled && cam.Project(col.bounds, out r, out depth) && r.Contains(point) && depth < nearDepth) { near = col; nearDepth = depth; }
				}
			return near?.gameObject;
		}

		// ---- physics ----

		static void Triggers()
		{
			List<Collider> all = objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.transform.root == b.transform.root) continue;
					if (!a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Any two enabled colliders with at least one trigger can fire, with no
					// Rigidbody needed as Unity requires, and only OnTriggerEnter is ever sent,
					// never OnTriggerStay or OnTriggerExit.
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}

		// ---- instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Transform t in copy.transform.SelfAndDescendants().ToList())
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (building != null) pendingAwake.Add(b);
					else if (t.gameObject.activeInHierarchy) Wake(b);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name, true);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
			if (st is RectTransform sr)
			{
				RectTransform cr = new RectTransform();
				copy.components[0] = cr; cr.owner = copy; map[st] = cr; ct = cr;
				cr.localPosition = sr.localPosition; cr.localRotation = sr.localRotation; cr.localScale = sr.localScale; cr.sizeDelta = sr.sizeDelta;
			}
			if (parent != null) { ct.parentTransform = parent; parent.children.Add(ct); }
			foreach (Component c in source.components.Skip(1))
				if (!c.destroyed) map[c] = copy.AddComponentRaw((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in st.children.ToList())
				if (!child.destroyed) CopyTree(child.gameObject, ct, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Behaviour) && f.Name != "enabledFlag") continue;
					if (f.DeclaringType == typeof(MonoBehaviour)) continue;
					bool serialized = engineType || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
					if (!serialized || f.IsInitOnly) continue;
					object value = f.GetValue(from);
					object copied;
					if (Copy(value, map, out copied)) f.SetValue(to, copied);
				}
			}
		}

		static bool Copy(object value, Dictionary<Object, Object> map, out object copied)
		{
			copied = value;
			if (value == null || value is string || value.GetType().IsValueType) return true;
			// Each clone gets its own copy of a referenced Material, whereas Unity's Instantiate
			// keeps references to assets such as materials shared.
			if (value is Material m) { copied = m.Copy(); return true; }
			if (value is Object o) { Object mapped; if (map.TryGetValue(o, out mapped)) copied = mapped; return true; }
			if (value is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e; if (Copy(a.GetValue(i), map, out e)) n.SetValue(e, i); }
				copied = n;
				return true;
			}
			Type type = value.GetType();
			if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is IEnumerable) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				copied = Activator.CreateInstance(type);
				CopyFields(value, copied, map);
				return true;
			}
			// A List<T> or any other non-array collection ends up here and is not copied, so the
			// clone keeps what its own constructor made, whereas Unity copies serialized lists.
			return false;
		}
	}
}
