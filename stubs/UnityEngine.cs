// Stand-in for the Unity 3.5 engine core: objects with their own active flag, components, transforms,
// behaviours with their messages, the fixed-step frame loop, Time, Invoke, coroutines and Destroy.
// Unity itself is not here; the Engine class below does the player's frame loop for the start program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if (Gone(x) || Gone(y))
				return Gone(x) && Gone(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !Gone(exists); }

		public override bool Equals(object o) { return o is Object && this == (Object)o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Engine.Clone(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is Component)
				return copy.components[source.components.IndexOf((Component)original)];
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Engine.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool _active = true;
		string _tag = "Untagged";

		internal GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public string tag { get { return _tag; } set { _tag = value; } }

		public bool active
		{
			get { return _active; }
			set
			{
				if (_active == value || destroyed)
					return;
				_active = value;
				Engine.ActiveChanged(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		internal T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o._active && !o.destroyed && o.tag == tag);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o._active && !o.destroyed && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public bool CompareTag(string tag) { return _gameObject.tag == tag; }

		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		internal Vector3 _localPosition = Vector3.zero;
		internal Quaternion _localRotation = Quaternion.identity;
		internal Vector3 _localScale = Vector3.one;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		internal Vector3 lossyScale
		{
			get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = _localRotation * Vector3.Scale(_localScale, p) + _localPosition;
			return _parent == null ? inParent : _parent.TransformPoint(inParent);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = _parent == null ? p : _parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(_localRotation) * (inParent - _localPosition);
			return new Vector3(v.x / _localScale.x, v.y / _localScale.y, v.z / _localScale.z);
		}

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
				{
					value.children.Add(this);
					Vector3 ps = value.lossyScale;
					s = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				}
				_localScale = s;
				position = p;
				rotation = r;
			}
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? TransformDirection(translation) : translation);
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
				_localRotation = _localRotation * q;
			else
				rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle) { _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (_gameObject._active && awoken)
					Engine.Message(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool awoken;
		internal bool started;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal object waitFor;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.owner == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.Find(GetType(), methodName);
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Engine.Run(this, (IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName) { Engine.routines.ForEach(r => { if (r.owner == this && r.methodName == methodName) r.done = true; }); }

		public void StopAllCoroutines() { Engine.routines.ForEach(r => { if (r.owner == this) r.done = true; }); }
	}

	public static class Time
	{
		static float _timeScale = 1f;

		public static float timeScale { get { return _timeScale; } set { _timeScale = value; } }

		/// <summary>
		/// deltaTime here is always Step times timeScale: 1/60 at scale 1 and 0 while paused. Unity
		/// measures the real length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step * _timeScale; } }

		public static int frameCount { get { return Engine.frame; } }

		/// <summary>
		/// Real time here advances by exactly Step each Frame, whatever the time scale or the wall
		/// clock. Unity reads a real clock. So a three-second real-time wait is 180 frames here.
		/// </summary>
		public static float realtimeSinceStartup { get { return Engine.realtime; } }
	}

	/// <summary>
	/// The player's frame loop: the start program builds scenes inside Load, then runs Frame.
	/// </summary>
	internal static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at;
			internal float rate;
		}

		internal const float Step = 1f / 60f;
		internal static float time;
		internal static float realtime;
		internal static int frame;
		internal static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		static List<Component> loading;

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the message on the component if its class has it; true when it did.</summary>
		internal static bool Message(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null || c.destroyed)
				return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
				// A message written as a coroutine (IEnumerator Start) runs as one.
				if (result is IEnumerator)
					Run((MonoBehaviour)c, (IEnumerator)result, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatch(e.InnerException);
			}
			return true;
		}

		// Unity logs an exception thrown by a script and goes on with the frame.
		static void ExceptionDispatch(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
		}

		/// <summary>SendMessage: the method on every behaviour of the object that has it.</summary>
		internal static bool SendMessage(GameObject go, string name, object arg = null)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				any |= Message(c, name, arg);
			return any;
		}

		internal static void Load(Action build)
		{
			loading = new List<Component>();
			build();
			List<Component> added = loading;
			loading = null;
			foreach (Component c in added)
				Wake(c);
		}

		internal static void Added(Component c)
		{
			components.Add(c);
			if (loading != null)
				loading.Add(c);
			else
				Wake(c);
		}

		static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (!c._gameObject._active || c.destroyed)
				return;
			if (b != null && !b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
				if (b._enabled)
					Message(b, "OnEnable");
			}
		}

		internal static void ActiveChanged(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (go._active)
				{
					if (b != null && b.awoken)
					{
						if (b._enabled)
							Message(b, "OnEnable");
					}
					else
						Wake(c);
				}
				else
				{
					if (b != null && b.awoken && b._enabled)
						Message(b, "OnDisable");
					routines.ForEach(r => { if (r.owner == c) r.done = true; });
				}
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = name };
			routines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				ExceptionDispatch(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			co.resumeFrame = frame + 1;
		}

		static bool Ready(Coroutine co)
		{
			if (co.owner.destroyed)
				co.done = true;
			if (co.done || frame < co.resumeFrame)
				return false;
			if (co.waitFor is WWW)
				return ((WWW)co.waitFor).isDone;
			if (co.waitFor is Coroutine)
				return ((Coroutine)co.waitFor).done;
			// Any yielded value other than a WWW or a Coroutine resumes the routine one frame
			// later in this stub. Unity would hold timed waits such as WaitForSeconds for their
			// full time.
			return true;
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b._enabled && b.awoken && b._gameObject._active;
		}

		/// <summary>One frame of the player: Start, Update, invokes, coroutines, then the destroys that are due.</summary>
		internal static void Frame()
		{
			// Frame sends no FixedUpdate, LateUpdate or OnGUI here, though Unity's loop calls them
			// each frame too.
			time += Time.deltaTime;
			realtime += Step;
			Action[] queued = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action a in queued)
				a();
			StartNew();
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (Runs(b) && b.started)
					Message(b, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > time || !invokes.Contains(i))
					continue;
				if (i.rate >= 0)
					i.at += Math.Max(i.rate, Step);
				else
					invokes.Remove(i);
				if (!i.owner.destroyed)
					Message(i.owner, i.method);
			}
			foreach (Coroutine co in routines.ToArray())
				if (Ready(co))
					Resume(co);
			routines.RemoveAll(r => r.done);
			StartNew();
			// The renderer: everything active counts as on screen.
			foreach (MeshFilter m in components.OfType<MeshFilter>().ToArray())
				if (m.visible != m._gameObject._active)
				{
					m.visible = !m.visible;
					SendMessage(m._gameObject, m.visible ? "OnBecameVisible" : "OnBecameInvisible");
				}
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= time)
				{
					destroyQueue.Remove(d);
					Remove(d.Key);
				}
			frame++;
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Message(b, "Start");
				}
		}

		/// <summary>Takes a prefab out of the scene: Instantiate copies it in.</summary>
		internal static void Detach(GameObject go)
		{
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				components.Remove(c);
				if (loading != null)
					loading.Remove(c);
			}
			foreach (Transform child in go.transform.children)
				Detach(child.gameObject);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).awoken && ((Behaviour)c)._enabled && c._gameObject._active)
					Message(c, "OnDisable");
				c._gameObject.components.Remove(c);
				Forget(c);
				return;
			}
			if (go._active)
				go.active = false;
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			foreach (Component c in go.components)
			{
				if (c is MeshFilter && ((MeshFilter)c).visible)
					SendMessage(go, "OnBecameInvisible");
				Forget(c);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
			invokes.RemoveAll(i => i.owner == c);
			routines.ForEach(r => { if (r.owner == c) r.done = true; });
		}

		/// <summary>Removes every object of the scene, as a level load does.</summary>
		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					Remove(go);
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
		}

		/// <summary>Instantiate: copies the object, its children and components with their serialized fields.</summary>
		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> added = new List<Component>();
			List<Component> outer = loading;
			loading = added;
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			loading = outer;
			foreach (Component c in added)
				if (outer != null)
					outer.Add(c);
				else
					Wake(c);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go._active = source._active;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parent = parent;
				go.transform._localPosition = source.transform._localPosition;
				go.transform._localRotation = source.transform._localRotation;
			}
			go.transform._localScale = source.transform._localScale;
			foreach (Component c in source.components.Skip(1))
				map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly Type[] engineTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour)
				((Behaviour)to)._enabled = ((Behaviour)from)._enabled;
			for (Type t = from.GetType(); t != null && !engineTypes.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unity copies what it serializes: public fields and, on its own components, their properties.
					if (!f.IsPublic && !f.Name.EndsWith("k__BackingField"))
						continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					if (o != null && map.ContainsKey(o))
						v = map[o];
					f.SetValue(to, v);
				}
		}
	}
}
