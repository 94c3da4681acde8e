// Stand-in for Unity's engine (not rebuilt here): objects, components and transforms, with Unity's
// documented behaviour for what the game's scripts call. The frame loop itself lives in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object other && this == other; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Host.Clone (original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { if (obj) Host.doomed.Add (obj); }

		public static void DestroyImmediate (Object obj) { Host.Remove (obj); }
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a script sets a tag that
		/// is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		[NonSerialized] internal bool activeSelf = true, prefab;
		[NonSerialized] internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] public readonly Transform transform;

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			this.components.Add (transform);
			Host.objects.Add (this);
			foreach (Type t in components)
				AddComponent (t);
		}

		public GameObject gameObject { get { return this; } }
		internal bool live { get { return !destroyed && !prefab && activeInHierarchy; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			// Activation sends no OnEnable here, only Awake to scripts that have not had it yet,
			// while Unity sends OnEnable to each enabled script of an object that becomes active.
			activeSelf = value;
			if (!was && activeInHierarchy)
				Host.Awaken (this);
			else if (was && !value)
				Host.Disabled (this);
		}

		public Component AddComponent (Type t)
		{
			Component c = (Component)Activator.CreateInstance (t);
			c.gameObject = this;
			components.Add (c);
			Host.components.Add (c);
			Host.Awaken (this);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type t) { return components.Find (c => !c.destroyed && t.IsInstanceOfType (c)); }

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T match && !c.destroyed)
					found.Add (match);
			foreach (Transform child in t)
				Collect (child, found);
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		/// <summary>Calls every method of that name, of any access, on this live object's scripts.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Host.Send (this, methodName, value) && options == SendMessageOptions.RequireReceiver && live)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Host.Send (t.gameObject, methodName, null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, as an unused tag does, unlike Unity,
		/// which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Host.objects.Find (g => g.live && g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.objects.FindAll (g => g.live && g.tag == tag).ToArray (); }

		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;
		[NonSerialized] internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				// Turning a script on sends no OnEnable here, unlike Unity; only turning it off
				// sends a message.
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (!value && awoken && gameObject.live && this is MonoBehaviour script)
					Host.Call (script, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the rest goes on in the frame loop.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add (c);
			Host.Step (c);
			return c;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add (new Host.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int afterFrame;
		internal bool done;
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler (value); } }

		public Vector3 position
		{
			// A parent's scale takes no part here, since transforms hold no scale, while Unity
			// scales a child's local offset by its parents' scale.
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * local; }
			set { local = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler (xAngle, yAngle, zAngle); }
		public void Rotate (Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis (angle, axis); }
		public void Translate (float x, float y, float z) { position = position + rotation * new Vector3 (x, y, z); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.LookRotation (d);
		}

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
	}
}
