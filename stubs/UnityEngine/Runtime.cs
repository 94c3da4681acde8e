// Stand-in for Unity's engine (not rebuilt here): time, input, screen, application, saved
// preferences, the log, and the enums and attributes that the game's scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double clock;

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)clock; } }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host fed for the current frame only.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly List<Touch> touches = new List<Touch> ();
		internal static bool mouseButton;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		/// <summary>
		/// Same as GetKeyDown here; Unity's GetKeyUp is true only on the frame the key is released.
		/// </summary>
		public static bool GetKeyUp (KeyCode key) { return keys.Contains (key); }
		public static bool GetKeyDown (string name) { return Enum.TryParse (name, true, out KeyCode key) && keys.Contains (key); }
		public static bool GetMouseButton (int button) { return button == 0 && mouseButton; }
		/// <summary>
		/// True on every frame the button is held, unlike Unity, where it is true only on the press
		/// frame.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return GetMouseButton (button); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel (string name) { Host.pendingLoad = name; }
		public static void LoadLevel (int index) { Host.pendingLoad = Host.SceneName (index); }
		public static void Quit () { Host.quit = true; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0) { return values.TryGetValue (key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Write (message + ""); }
		public static void LogError (object message) { Host.Write ("Error: " + message); }
		/// <summary>
		/// Draws nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { None, Escape = 27 }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52 }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}
