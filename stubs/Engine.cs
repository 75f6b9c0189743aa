// Stand-in for the Unity engine (UnityEngine): objects, components, the script messages, frames,
// Time, Invoke and coroutines, plus the few calls the host makes (Host). It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Object other && this == other;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Only GameObjects can be copied here: passing a component throws InvalidCastException,
		/// while Unity copies the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			var map = new Dictionary<object, object> ();
			GameObject copy = Clone ((GameObject)original, map);
			foreach (var pair in map) {
				if (pair.Key is Component from && !(from is Transform)) {
					for (Type t = from.GetType (); t != typeof(Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue (from);
							f.SetValue (pair.Value, value != null && map.TryGetValue (value, out object mapped) ? mapped : value);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			Host.Wake (copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone (GameObject from, Dictionary<object, object> map)
		{
			var copy = new GameObject (from.name) { tag = from.tag, layer = from.layer, activeSelf = from.activeSelf };
			map [from] = copy;
			map [from.transform] = copy.transform;
			copy.transform.position = from.transform.position;
			copy.transform.rotation = from.transform.rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components.Skip (1)) {
				var cc = (Component)Activator.CreateInstance (c.GetType (), true);
				cc.gameObject = copy;
				copy.components.Add (cc);
				map [c] = cc;
			}
			foreach (Transform child in from.transform.children) {
				Clone (child.gameObject, map).transform.SetParent (copy.transform, false);
			}
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList ()) {
					Destroy (child.gameObject);
				}
				go.transform.SetParent (null, false);
				GameObject.scene.Remove (go);
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			// Destroy takes effect at once here, while Unity waits for the end of the frame. A
			// destroyed component is only flagged and stays in its object's component list,
			// whereas Unity removes it.
			if (obj != null) {
				obj.destroyed = true;
			}
		}

		public static void Destroy (Object obj, float delay)
		{
			Host.timers.Add (new Host.Timer { due = Time.time + delay, action = () => Destroy (obj) });
		}

		public static Object FindObjectOfType (Type type)
		{
			return GameObject.scene.Where (go => go.activeInHierarchy).SelectMany (go => go.components).FirstOrDefault (type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public override string ToString ()
		{
			return GetType ().Name;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			scene.Add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && scene.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			// Only Awake is sent on activation here; Unity also sends OnEnable, and OnDisable on
			// deactivation, which this stub never sends.
			Host.Wake (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			var c = (T)Activator.CreateInstance (typeof(T), true);
			c.gameObject = this;
			components.Add (c);
			Host.Wake (this);
			return c;
		}

		/// <summary>
		/// A name that no script answers is ignored silently here, while Unity's default
		/// SendMessage logs an error when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToList ()) {
				Host.Call (mb, methodName);
			}
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return scene.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// The tag is read-only here; Unity's Component.tag can also be set.
		/// </summary>
		public string tag {
			get { return gameObject.tag; }
		}

		public new string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			Host.timers.Add (new Host.Timer { owner = this, due = Time.time + time, action = () => Host.Call (this, methodName) });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.timers.Add (new Host.Timer { owner = this, due = Time.time + time, rate = repeatRate, action = () => Host.Call (this, methodName) });
		}

		/// <summary>
		/// If the owner is inactive, the coroutine ends silently at its first step, while Unity
		/// refuses to start it and logs an error.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add (co);
			Host.Step (co);
			return co;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float realtimeSinceStartup;
		/// <summary>
		/// Time.time is internal here, so game scripts can't read it, while Unity's Time.time is
		/// public and read-only.
		/// </summary>
		internal static float time;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Local rotation is the same as the world rotation even for children, because parents
		/// never combine with children here. In Unity the two differ under a rotated parent.
		/// </summary>
		public Quaternion localRotation {
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		/// <summary>
		/// worldPositionStays is ignored here: position is a world value that parenting never
		/// changes, and moving a parent leaves its children where they are. In Unity, false keeps
		/// the local position, so the world position follows the new parent.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			parentTransform?.children.Remove (this);
			parentTransform = newParent;
			newParent?.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}

	/// <summary>
	/// The host's side of the engine: scenes in build order, frames, input and a reset.
	/// </summary>
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public float due, rate;
			public Action action;
		}

		internal static List<Timer> timers = new List<Timer> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int loadedLevel = -1;
		static bool building;

		public static void AddScene (string name, Action build)
		{
			scenes.Add ((name, build));
		}

		/// <summary>
		/// Runs the builder as a scene file would, then sends Awake to what it made.
		/// </summary>
		public static void Build (Action build)
		{
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			foreach (GameObject go in GameObject.scene.ToList ()) {
				Wake (go);
			}
		}

		internal static void Load (int index, string name)
		{
			foreach (GameObject go in GameObject.scene.Where (go => go.transform.parent == null && !go.kept).ToList ()) {
				Object.Destroy (go);
			}
			loadedLevel = index;
			Console.WriteLine ("[scene] " + name);
			Build (index < 0 ? () => { } : scenes [index].build);
		}

		/// <summary>
		/// Keeps the object and its children out of the scene, for Instantiate to copy.
		/// </summary>
		public static GameObject Prefab (GameObject prefab)
		{
			GameObject.scene.Remove (prefab);
			foreach (Transform child in prefab.transform.children) {
				Prefab (child.gameObject);
			}
			return prefab;
		}

		/// <summary>
		/// Finds a scene object by name, active or not.
		/// </summary>
		public static GameObject Find (string name)
		{
			return GameObject.scene.FirstOrDefault (go => go.name == name);
		}

		public static void PressKey (KeyCode key)
		{
			Input.nextKeys.Add (key);
		}

		public static void SetTouch (float x, float y, TouchPhase phase)
		{
			Input.nextTouches.Enqueue (new Touch { position = new Vector2 (x, y), phase = phase });
		}

		public static void SetLocation (float latitude, float longitude)
		{
			Input.location.fix = new LocationInfo { latitude = latitude, longitude = longitude };
		}

		public static void Wait (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++) {
				Frame ();
			}
		}

		public static void Frame ()
		{
			Input.keys = Input.nextKeys;
			Input.nextKeys = new HashSet<KeyCode> ();
			Input.touches = Input.nextTouches.Count > 0 ? new[] { Input.nextTouches.Dequeue () } : new Touch[0];
			// Every frame counts as 1/60 second times timeScale, while Unity's deltaTime follows
			// the real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += 1 / 60f;
			Physics.Simulate ();
			List<MonoBehaviour> live = GameObject.scene.Where (go => go.activeInHierarchy).SelectMany (go => go.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour mb in live.Where (mb => !mb.started)) {
				if (mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Call (mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in live.Where (mb => mb.started)) {
				if (mb.gameObject.activeInHierarchy) {
					Call (mb, "Update");
				}
			}
			foreach (Timer t in timers.ToList ()) {
				if (t.owner?.destroyed == true) {
					timers.Remove (t);
				} else if (Time.time >= t.due) {
					if (t.rate > 0) {
						t.due += t.rate;
					} else {
						timers.Remove (t);
					}
					t.action ();
				}
			}
			foreach (Coroutine co in coroutines.ToList ()) {
				if (Time.time >= co.resumeAt) {
					Step (co);
				}
			}
		}

		internal static void Step (Coroutine co)
		{
			if (!co.owner.gameObject.activeInHierarchy || !Run (() => co.routine.MoveNext ())) {
				coroutines.Remove (co);
			} else if (co.routine.Current is WaitForSeconds wait) {
				co.resumeAt = Time.time + wait.seconds;
			}
		}

		internal static void Wake (GameObject go)
		{
			if (building || !go.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().Where (mb => !mb.awoken).ToList ()) {
				mb.awoken = true;
				Call (mb, "Awake");
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				Wake (child.gameObject);
			}
		}

		/// <summary>
		/// Sends a message by name, at any access level and on base classes, as the engine does.
		/// </summary>
		internal static void Call (MonoBehaviour target, string methodName, params object[] args)
		{
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == args.Length);
				if (m != null) {
					Run (() => m.Invoke (target, args));
					return;
				}
			}
		}

		static bool Run (Func<object> action)
		{
			try {
				return action () is bool b && b;
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine ("Exception: " + inner.Message);
				return false;
			}
		}

		/// <summary>
		/// Removes every object, timer and stored setting, for a fresh start.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in GameObject.scene.ToList ()) {
				Object.Destroy (go);
			}
			timers.Clear ();
			coroutines.Clear ();
			scenes.Clear ();
			Physics.touching.Clear ();
			loadedLevel = -1;
			Time.timeScale = 1f;
			Time.time = Time.realtimeSinceStartup = 0;
			Input.nextKeys.Clear ();
			Input.nextTouches.Clear ();
			Input.location = new LocationService ();
			Store.paid = false;
			PlayerPrefs.DeleteAll ();
		}
	}
}
