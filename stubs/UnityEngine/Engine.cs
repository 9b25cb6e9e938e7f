// Stand-in for the Unity engine (UnityEngine): the frame loop, lifecycle calls, SendMessage, coroutines, destruction (host side: Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	// Not a Unity API: the stand-in's host side. A host builds a scene in code and runs frames with Step.
	public static class Engine
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
		internal static int suspendAwake;

		public static bool Started { get; private set; }

		// Every object created since the last Reset is forgotten; all static state goes back to defaults.
		public static void Reset()
		{
			all.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			suspendAwake = 0;
			Started = false;
			Object.nextId = 1;
			Input.Reset();
			Time.Reset();
			Screen.Reset();
			Application.Reset();
			GUI.Reset();
			LayerMask.Reset();
			Physics.Reset();
		}

		// An asset (like a prefab): never in the scene, no lifecycle, not found, not raycast.
		public static GameObject Prefab(string name) => new GameObject(name) { isPrefabRoot = true };

		public static IEnumerable<GameObject> SceneObjects => Scene();
		internal static List<GameObject> Scene() => all.Where(g => !g.destroyed && g.IsInScene).ToList();

		static List<Behaviour> Behaviours(GameObject g) => g.components.OfType<Behaviour>().ToList();

		public static void Step(float deltaTime)
		{
			Started = true;
			Time.Advance(deltaTime);
			Input.BeginFrame();

			foreach (var g in Scene())
				if (g.activeInHierarchy)
					foreach (var b in Behaviours(g))
						if (!b.awakened && !b.destroyed) AwakeOne(b);
			foreach (var g in Scene())
				if (g.activeInHierarchy)
					foreach (var b in Behaviours(g))
						if (b.awakened && !b.started && b.enabled && !b.destroyed && g.activeInHierarchy)
						{
							b.started = true;
							if (b is MonoBehaviour mb) CallStart(mb);
						}

			Physics.StepTriggers();
			CallAll("Update");
			foreach (var g in Scene())
				if (g.activeInHierarchy)
					foreach (var a in g.components.OfType<Animation>().ToList())
						if (a.enabled && !a.destroyed) a.Advance(Time.deltaTime);
			StepCoroutines();
			CallAll("LateUpdate");
			GUI.Drawn.Clear();
			// Unity calls OnGUI several times per frame, once per GUI event such as layout and
			// repaint. This stub calls each OnGUI once per step.
			CallAll("OnGUI", GUI.BeginPass);
			ProcessDestroy();
			Input.EndFrame();
		}

		static void CallAll(string method, Action before = null)
		{
			foreach (var g in Scene())
			{
				if (!g.activeInHierarchy) continue;
				foreach (var b in Behaviours(g))
				{
					if (!(b is MonoBehaviour mb) || !mb.started || !mb.enabled || mb.destroyed || !g.activeInHierarchy) continue;
					var m = Lifecycle(mb.GetType(), method);
					if (m == null) continue;
					before?.Invoke();
					Invoke(mb, m, null);
				}
			}
		}

		static void CallStart(MonoBehaviour mb)
		{
			var m = Lifecycle(mb.GetType(), "Start");
			if (m == null) return;
			object r = Invoke(mb, m, null);
			if (r is IEnumerator e) StartRoutine(mb, e, "Start");
		}

		internal static void AwakeOne(Behaviour b)
		{
			if (b.awakened) return;
			b.awakened = true;
			b.EngineAwake();
		}

		// After Instantiate: Awake every behaviour of the clone now, as Unity does, once the host has started.
		internal static void AwakeHierarchy(GameObject root)
		{
			if (!Started || suspendAwake > 0 || !root.IsInScene) return;
			foreach (var b in root.GetComponentsInChildren<Behaviour>(false))
				if (!b.destroyed) AwakeOne(b);
		}

		// ---- reflection ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		// Instance methods of that name, public or not, with at most one plain parameter; most derived first.
		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (name == null) return new MethodInfo[0];
			if (methodCache.TryGetValue((type, name), out var ms)) return ms;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					var ps = m.GetParameters();
					if (ps.Length > 1 || (ps.Length == 1 && ps[0].ParameterType.IsByRef)) continue;
					if (list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())) continue;
					list.Add(m);
				}
			return methodCache[(type, name)] = list.ToArray();
		}

		static MethodInfo Lifecycle(Type type, string name) => Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == 0);

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		// Calls a parameterless method by name (used for Awake).
		internal static void CallLifecycle(MonoBehaviour mb, string name)
		{
			var m = Lifecycle(mb.GetType(), name);
			if (m != null) Invoke(mb, m, null);
		}

		// ---- messages ----
		internal static void Send(GameObject g, string name, object value, SendMessageOptions options)
		{
			int received = 0;
			if (g.activeInHierarchy)
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.destroyed) continue;
					var m = PickMethod(mb.GetType(), name, value);
					if (m == null) continue;
					received++;
					object[] args = null;
					if (m.GetParameters().Length == 1)
					{
						Type pt = m.GetParameters()[0].ParameterType;
						args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
					}
					Invoke(mb, m, args);
				}
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static MethodInfo PickMethod(Type type, string name, object value)
		{
			// With a value: the overload taking it, else a parameterless one. Without: a parameterless
			// one, else any one-parameter overload (called with its default).
			var ms = Methods(type, name);
			MethodInfo none = ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (value == null) return none ?? ms.FirstOrDefault(x => x.GetParameters().Length == 1);
			return ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(value)) ?? none;
		}

		// OnTriggerEnter/Stay/Exit: passes the other collider if the method takes one parameter.
		internal static void SendTrigger(GameObject g, string name, Collider other)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				var ms = Methods(mb.GetType(), name);
				var m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsAssignableFrom(typeof(Collider)))
					?? ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(other))
					?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m != null) Invoke(mb, m, m.GetParameters().Length == 1 ? new object[] { other } : null);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			c.resumeAt = -1;
			c.waitFor = null;
			c.yieldFrame = Time.frameCount;
			if (y is WaitForSeconds w) c.resumeAt = Time.timeD + w.seconds;
			else if (y is Coroutine other) c.waitFor = other;
			else if (y is IEnumerator nested) c.waitFor = StartRoutine(c.owner, nested, null);
		}

		static void StepCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				var o = c.owner;
				if (o.destroyed || o.go == null || o.go.destroyed) { c.done = true; continue; }
				// In Unity, disabling a behaviour leaves its coroutines running, and deactivating
				// its object stops them for good. This stub pauses them in both cases and resumes
				// them once the behaviour is enabled and active again.
				if (!o.enabled || !o.go.activeInHierarchy) continue;
				if (Time.frameCount <= c.yieldFrame) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				if (c.resumeAt >= 0 && Time.timeD + 1e-5 < c.resumeAt) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (var c in coroutines)
				if (c.owner == owner && match(c)) c.done = true;
		}

		internal static void StopCoroutinesIn(GameObject g)
		{
			foreach (var c in coroutines)
				if (c.owner.go != null && c.owner.go.transform.IsChildOf(g.transform)) c.done = true;
		}

		// ---- destruction ----
		internal static void MarkDestroy(Object obj, float delay)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			pendingDestroy.Add((obj, Time.timeD + delay));
		}

		static void ProcessDestroy()
		{
			var due = pendingDestroy.Where(p => Time.timeD + 1e-5 >= p.at).ToList();
			pendingDestroy.RemoveAll(p => due.Contains(p));
			foreach (var p in due) DestroyNow(p.obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				g.transform.parent_?.children.Remove(g.transform);
				g.transform.parent_ = null;
				KillTree(g);
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				c.go?.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void KillTree(GameObject g)
		{
			foreach (var child in g.transform.children.ToList()) KillTree(child.gameObject);
			// Unlike Unity, which calls OnDisable and OnDestroy on the destroyed behaviours, this
			// stub only flags the components as destroyed and calls no script method.
			foreach (var c in g.components) c.destroyed = true;
			g.destroyed = true;
			all.Remove(g);
		}
	}
}
