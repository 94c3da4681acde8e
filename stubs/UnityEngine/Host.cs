// Stand-in for Unity's engine (not rebuilt here): the host's side, which Unity's player does and the
// game's scripts never call. Scenes registered by name, loading, the frame loop, messages, Instantiate
// and Destroy, fed input and what OnGUI drew. Only the start program and the tests use this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public struct GuiItem
		{
			public string kind, text, style;
			public Rect rect;
		}

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		/// <summary>One frame of the start program and the tests, in real seconds.</summary>
		public const float step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invoke> invokes = new List<Invoke> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<string> sceneNames = new List<string> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		static int hold, frame;
		internal static string pendingLoad;
		internal static Vector2? click;

		public static readonly List<GuiItem> drawn = new List<GuiItem> ();
		public static readonly List<string> log = new List<string> ();
		public static readonly List<AudioClip> oneShots = new List<AudioClip> ();
		public static Action<string> logged;
		public static bool quit;
		public static string missingScene;

		public static void Register (string scene, Action build)
		{
			if (!builders.ContainsKey (scene))
				sceneNames.Add (scene);
			builders[scene] = build;
		}

		internal static string SceneName (int index) { return index < sceneNames.Count ? sceneNames[index] : "#" + index; }

		/// <summary>Forgets every object, scene, saved preference and fed input, as a new start would.</summary>
		public static void Reset ()
		{
			Clear ();
			sceneNames.Clear ();
			builders.Clear ();
			drawn.Clear ();
			log.Clear ();
			oneShots.Clear ();
			PlayerPrefs.values.Clear ();
			Time.clock = 0;
			Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Random.source = new System.Random (0);
			Screen.lockCursor = false;
			Screen.showCursor = true;
			Input.mousePosition = Vector3.zero;
			pendingLoad = null;
			missingScene = null;
			quit = false;
			logged = null;
		}

		static void Clear ()
		{
			foreach (Component c in components)
				c.destroyed = true;
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear ();
			components.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			contacts.Clear ();
		}

		/// <summary>Every object goes, the scene's builder runs, then Awake reaches every live script.</summary>
		public static void Load (string scene)
		{
			pendingLoad = null;
			if (!builders.ContainsKey (scene))
			{
				missingScene = scene;
				Debug.LogError ("Scene '" + scene + "' is not registered, so it can't be loaded");
				return;
			}
			Clear ();
			Application.loadedLevel = sceneNames.IndexOf (scene);
			hold++;
			builders[scene] ();
			hold--;
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null)
					Awaken (g);
		}

		/// <summary>Keeps the object and its children out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab (GameObject g)
		{
			g.prefab = true;
			foreach (Transform child in g.transform)
				Prefab (child.gameObject);
			return g;
		}

		public static void Frame (float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.clock += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			foreach (MonoBehaviour b in Scripts (false))
				if (Ready (b))
				{
					b.started = true;
					Call (b, "Start");
				}
			Each ("Update");
			foreach (Invoke i in invokes.ToArray ())
				for (int n = 0; n < 100 && i.owner.gameObject.live && Time.clock >= i.next - 1E-05; n++)
				{
					Call (i.owner, i.method);
					i.next += i.rate;
				}
			invokes.RemoveAll (i => i.owner.destroyed);
			foreach (Coroutine c in coroutines.ToArray ())
			{
				if (!c.owner.gameObject.live || c.owner.destroyed)
					c.done = true;
				else if (frame > c.afterFrame && Time.clock >= c.resumeAt - 1E-05)
					Step (c);
			}
			coroutines.RemoveAll (c => c.done);
			Triggers ();
			Each ("LateUpdate");
			drawn.Clear ();
			Each ("OnGUI");
			click = null;
			Input.keys.Clear ();
			Input.touches.Clear ();
			Input.mouseButton = false;
			foreach (Object o in doomed.ToArray ())
				Remove (o);
			doomed.Clear ();
			if (pendingLoad != null)
				Load (pendingLoad);
		}

		/// <summary>One frame with the left button pressed and released at (x, y) of the GUI, y down.</summary>
		public static void Click (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
			Input.mouseButton = true;
			click = new Vector2 (x, y);
			Frame (step);
		}

		public static void Key (string name)
		{
			Input.keys.Add ((KeyCode)Enum.Parse (typeof (KeyCode), name, true));
			Frame (step);
		}

		/// <summary>One frame with a touch at (x, y) of the GUI moving by (dx, dy) pixels, y up, then one where it lifts.</summary>
		public static void Touch (float x, float y, float dx, float dy)
		{
			Vector2 at = new Vector2 (x, Screen.height - y);
			Input.touches.Add (new Touch { position = at, deltaPosition = new Vector2 (dx, dy), phase = TouchPhase.Moved });
			Frame (step);
			Input.touches.Add (new Touch { position = at + new Vector2 (dx, dy), phase = TouchPhase.Ended });
			Frame (step);
		}

		/// <summary>Frames of 0.02 s for that many real seconds, till the game quits or a load fails.</summary>
		public static void Wait (float seconds)
		{
			for (int n = (int)Math.Round (seconds / step); n > 0 && !quit && missingScene == null; n--)
				Frame (step);
		}

		/// <summary>The scripts ready as the phase begins; one that gets ready during it waits for the next frame.</summary>
		static List<MonoBehaviour> Scripts (bool started)
		{
			return components.OfType<MonoBehaviour> ().Where (b => b.started == started && Ready (b)).ToList ();
		}

		/// <summary>Checked again at each call, as an earlier script of the phase may have changed it.</summary>
		internal static bool Ready (Behaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.live;
		}

		/// <summary>The message to every started script; each OnGUI starts from the identity matrix.</summary>
		static void Each (string message)
		{
			foreach (MonoBehaviour b in Scripts (true))
				if (Ready (b))
				{
					GUI.matrix = Matrix4x4.identity;
					Call (b, message);
				}
		}

		static void Triggers ()
		{
			Collider[] live = components.OfType<Collider> ().Where (c => c.live).ToArray ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
					if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && Physics.Overlap (live[i], live[j]))
						now.Add ((live[i], live[j]));
			HashSet<(Collider, Collider)> before = contacts;
			contacts = now;
			foreach ((Collider a, Collider b) in now.Where (p => !before.Contains (p)).ToList ())
			{
				Send (a.gameObject, "OnTriggerEnter", b);
				Send (b.gameObject, "OnTriggerEnter", a);
			}
			foreach ((Collider a, Collider b) in before.Where (p => !now.Contains (p) && p.Item1.live && p.Item2.live).ToList ())
			{
				Send (a.gameObject, "OnTriggerExit", b);
				Send (b.gameObject, "OnTriggerExit", a);
			}
		}

		static MethodInfo[] Methods (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> all = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
					all.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where (m => m.Name == name));
				methods[(type, name)] = found = all.ToArray ();
			}
			return found;
		}

		internal static void Call (MonoBehaviour b, string name) { Dispatch (b, Methods (b.GetType (), name).FirstOrDefault (m => m.GetParameters ().Length == 0), null); }

		/// <summary>Calls the method of that name on every script of a live object; false when none has one.</summary>
		internal static bool Send (GameObject g, string name, object value)
		{
			if (!g.live)
				return false;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ())
			{
				MethodInfo m = Methods (b.GetType (), name).FirstOrDefault (x => x.GetParameters ().Length == 1 && (value == null ? !x.GetParameters ()[0].ParameterType.IsValueType : x.GetParameters ()[0].ParameterType.IsInstanceOfType (value)))
					?? Methods (b.GetType (), name).FirstOrDefault (x => x.GetParameters ().Length == 0);
				if (m != null && !b.destroyed)
				{
					received = true;
					Dispatch (b, m, m.GetParameters ().Length == 0 ? null : new[] { value });
				}
			}
			return received;
		}

		/// <summary>A coroutine method starts as one; an exception is logged and the frame goes on.</summary>
		static void Dispatch (MonoBehaviour b, MethodInfo m, object[] args)
		{
			if (m == null)
				return;
			try
			{
				if (m.Invoke (b, args) is IEnumerator routine)
					b.StartCoroutine (routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError (e.InnerException);
			}
		}

		internal static void Step (Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext ())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogError (e);
				return;
			}
			c.afterFrame = frame;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.clock + w.seconds : 0;
		}

		/// <summary>Awake on each script of a live object and its children, once; held while a scene or clone is built.</summary>
		internal static void Awaken (GameObject g)
		{
			if (hold > 0 || !g.live)
				return;
			foreach (Behaviour b in g.components.OfType<Behaviour> ().ToArray ())
				if (!b.awoken)
				{
					b.awoken = true;
					if (b is MonoBehaviour mono)
						Call (mono, "Awake");
				}
			foreach (Transform child in g.transform)
				Awaken (child.gameObject);
		}

		/// <summary>OnDisable on the enabled scripts of an object that stops being live, and of its active children.</summary>
		internal static void Disabled (GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ())
				if (b.awoken && b.enabled && !b.destroyed)
					Call (b, "OnDisable");
			foreach (Transform child in g.transform)
				if (child.gameObject.activeSelf)
					Disabled (child.gameObject);
		}

		internal static void Remove (Object o)
		{
			if (o is GameObject g && !g.destroyed)
			{
				if (g.live)
					Disabled (g);
				g.transform.parent = null;
				Erase (g);
			}
			else if (o is Component c && !c.destroyed)
			{
				if (c is MonoBehaviour b && b.awoken && b.enabled && c.gameObject.live)
					Call (b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				components.Remove (c);
			}
			else if (!(o is GameObject || o is Component) && (object)o != null)
				o.destroyed = true;
		}

		static void Erase (GameObject g)
		{
			foreach (Transform child in g.transform)
				Erase (child.gameObject);
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				components.Remove (c);
			}
			g.destroyed = true;
			objects.Remove (g);
		}

		/// <summary>Clones a game object's hierarchy as Unity serializes it: public and [SerializeField]
		/// fields copied, arrays copied, references inside the hierarchy pointed at the clones.</summary>
		internal static T Clone<T> (T original, Action<GameObject> place) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			hold++;
			GameObject copy = CopyTree (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsDefined (typeof (NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined (typeof (SerializeField))))
								f.SetValue (pair.Value, Mapped (f.GetValue (from), map));
			place (copy);
			hold--;
			Awaken (copy);
			return (T)map[original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = g.AddComponent (c.GetType ());
			foreach (Transform child in source.transform)
				CopyTree (child.gameObject, g.transform, map);
			return g;
		}

		static object Mapped (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object inside))
				return inside;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Mapped (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Draw (string kind, Rect rect, string text, string style)
		{
			drawn.Add (new GuiItem { kind = kind, rect = rect, text = text, style = style });
		}

		internal static void Write (string line)
		{
			log.Add (line);
			logged?.Invoke (line);
		}

		/// <summary>The first live object of that name.</summary>
		public static GameObject Find (string name) { return objects.Find (g => g.live && g.name == name); }

		/// <summary>The live GUIText components' texts.</summary>
		public static IEnumerable<string> Texts ()
		{
			return components.OfType<GUIText> ().Where (t => !t.destroyed && t.gameObject.live).Select (t => t.text);
		}

		/// <summary>Reads preferences saved as lines of "int KEY VALUE" or "float KEY VALUE".</summary>
		public static void LoadPrefs (string file)
		{
			if (!File.Exists (file))
				return;
			foreach (string[] f in File.ReadAllLines (file).Select (l => l.Split (' ')).Where (f => f.Length == 3))
				PlayerPrefs.values[f[1]] = f[0] == "float" ? (object) float.Parse (f[2]) : int.Parse (f[2]);
		}

		public static void SavePrefs (string file)
		{
			File.WriteAllLines (file, PlayerPrefs.values.Select (p => (p.Value is float ? "float " : "int ") + p.Key + " " + p.Value));
		}
	}
}
