// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static int nextId = 1;
		string _name = "";
		int _id = nextId++;
		internal bool destroyed;

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => _name;
		internal virtual void SetName(string v) { _name = v ?? ""; }
		public int GetInstanceID() => _id;
		internal void NewId() { _id = nextId++; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o is null && destroyed);
		public override int GetHashCode() => _id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		// ---- Instantiate ----
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);

		static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Material m) return new Material(m) { name = m.name + "(Clone)" };
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot is null)
			{
				var copy = (Object)original.MemberwiseClone();
				copy.NewId();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			Engine.suspendAwake++;
			GameObject root;
			try
			{
				root = CloneObject(srcRoot.transform, null, map);
				root.name = srcRoot.name + "(Clone)";
				foreach (var kv in map)
					if (kv.Key is Component src && !(src is Transform))
						CopyFields(src, (Component)kv.Value, map);
				if (pos.HasValue) root.transform.position = pos.Value;
				if (rot.HasValue) root.transform.rotation = rot.Value;
			}
			finally { Engine.suspendAwake--; }
			Engine.AwakeHierarchy(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneObject(Transform src, Transform parent, Dictionary<Object, Object> map)
		{
			var s = src.gameObject;
			var g = new GameObject(s.name);
			g.tag = s.tag;
			g.layer = s.layer;
			g.activeSelf_ = s.activeSelf;
			map[s] = g;
			map[src] = g.transform;
			var t = g.transform;
			if (parent is not null) t.SetParent(parent, false);
			t.lp = src.lp; t.lr = src.lr; t.ls = src.ls;
			foreach (var c in s.components)
			{
				if (c is Transform) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(nc);
				map[c] = nc;
			}
			foreach (var child in src.children.ToArray()) CloneObject(child, t, map);
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, private and non-serialized ones included, from the
			// concrete type down to but not including MonoBehaviour. Unity copies only serialized
			// fields.
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
			dst.OnCloned();
		}

		/// <summary>
		/// A field holding any other class instance, apart from arrays, List&lt;T&gt; and Unity
		/// objects, is shared with the source here. Unity gives a clone its own copy of
		/// serializable class fields.
		/// </summary>
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) nl.Add(Remap(e, map));
				return nl;
			}
			return v;
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) => Engine.MarkDestroy(obj, 0);

		// ---- Find ----
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			var res = new List<Object>();
			foreach (var g in Engine.Scene())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) res.Add(g);
				foreach (var c in g.components)
					if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) res.Add(c);
			}
			return res.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool isPrefabRoot;
		readonly Transform _transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.all.Add(this);
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform => _transform;
		/// <summary>
		/// Any string is accepted as a tag and any int as a layer here. Unity rejects tags not
		/// defined in the project and layers outside 0 to 31.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => activeSelf_ && (_transform.parent_ is null || _transform.parent_.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag and the coroutines change, and no OnEnable or OnDisable is sent, unlike
		/// Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			activeSelf_ = value;
			if (!value) Engine.StopCoroutinesIn(this);
		}
		internal bool IsInScene
		{
			get { for (var t = _transform; t is not null; t = t.parent_) if (t.gameObject.isPrefabRoot) return false; return !destroyed; }
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return _transform;
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (Engine.Started && Engine.suspendAwake == 0 && IsInScene && activeInHierarchy && c is Behaviour b) Engine.AwakeOne(b);
			return c;
		}

		public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default; }
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var res = new List<T>();
			Collect(_transform, includeInactive, res);
			return res.ToArray();
		}
		static void Collect<T>(Transform t, bool inactive, List<T> res)
		{
			if (!inactive && !t.gameObject.activeInHierarchy) return;
			res.AddRange(t.gameObject.GetComponents<T>());
			foreach (var c in t.children) Collect(c, inactive, res);
		}

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, options);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that is not defined gives an empty result here, so FindGameObjectWithTag gives
		/// null. Unity throws instead.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		internal override string GetName() => go is null ? base.GetName() : go.name;
		internal override void SetName(string v) { if (go is null) base.SetName(v); else go.name = v; }
		internal virtual void OnCloned() { }

		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool awakened, started;
		/// <summary>
		/// This is a plain flag, so changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
		internal virtual void EngineAwake() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		internal override void EngineAwake() => Engine.CallLifecycle(this, "Awake");

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.Methods(GetType(), methodName).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType) && x.GetParameters().Length == (value == null ? 0 : 1))
				?? Engine.Methods(GetType(), methodName).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType));
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			IEnumerator e;
			try { e = (IEnumerator)m.Invoke(this, args); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
			return StartRoutine(e, methodName);
		}
		Coroutine StartRoutine(IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.StartRoutine(this, routine, name);
		}
		public void StopCoroutine(string methodName) => Engine.StopRoutines(this, c => c.name == methodName);
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal double resumeAt = -1;
		internal int yieldFrame;
		internal Coroutine waitFor;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World = 0, Self = 1 }

	public class Transform : Component
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Transform parent { get => parent_; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parent_)) return;
			if (p is not null && (ReferenceEquals(p, this) || p.IsChildOf(this)))
			{
				Debug.LogError("Cannot make " + name + " a child of itself or of its descendant " + p.name);
				return;
			}
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			parent_?.children.Remove(this);
			parent_ = p;
			p?.children.Add(this);
			if (!worldPositionStays) return;
			position = wp;
			rotation = wr;
			Vector3 ps = p is null ? Vector3.one : p.lossyScale;
			ls = new Vector3(SafeDiv(ws.x, ps.x), SafeDiv(ws.y, ps.y), SafeDiv(ws.z, ps.z));
		}
		static float SafeDiv(float a, float b) => Math.Abs(b) < 1e-12f ? a : a / b;
		static float NonZero(float s) => Math.Abs(s) >= 1e-6f ? s : (s < 0 ? -1e-6f : 1e-6f);
		static Vector3 Unscale(Vector3 v, Vector3 s) => new Vector3(v.x / NonZero(s.x), v.y / NonZero(s.y), v.z / NonZero(s.z));

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => parent_ is null ? lp : parent_.TransformPoint(lp);
			set => lp = parent_ is null ? value : parent_.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parent_ is null ? lr : parent_.rotation * lr;
			set => lr = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parent_ is null ? ls : Vector3.Scale(parent_.lossyScale, ls);
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lp + lr * Vector3.Scale(ls, p);
			return parent_ is null ? v : parent_.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = parent_ is null ? p : parent_.InverseTransformPoint(p);
			return Unscale(Quaternion.Inverse(lr) * (v - lp), ls);
		}
		public Vector3 InverseTransformVector(Vector3 d)
		{
			Vector3 v = parent_ is null ? d : parent_.InverseTransformVector(d);
			return Unscale(Quaternion.Inverse(lr) * v, ls);
		}

		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) lr = lr * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public Transform GetChild(int index) => children[index];
		public bool IsChildOf(Transform p) { for (var t = this; t is not null; t = t.parent_) if (ReferenceEquals(t, p)) return true; return false; }
	}
}
