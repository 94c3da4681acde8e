/*
 * Runs the game's scenes from standard input instead of from the engine. The first argument that
 * is not "--prefs" and its path names the scene; otherwise "MainScene_animalR" loads. Preferences
 * are loaded first and saved at the end. Each input line is one command, and anything after '#' is
 * dropped. The scene loads lazily, just before the first command that is not "pref". The program
 * returns 1 when Host reports a missing scene and 0 otherwise.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start program, in the host's place: it registers the scenes, loads one at the first frame and
/// reads commands from standard input, a line each, till the input ends or the game quits.
/// </summary>
public static class Program
{
	public static int Main (string[] args)
	{
		// Invariant culture makes float.Parse read "0.5" the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = "MainScene_animalR", prefs = null;
		// Any other argument replaces the scene, so the last one wins; a trailing "--prefs" with
		// no value becomes the scene name.
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--prefs" && i + 1 < args.Length)
				prefs = args[++i];
			else
				scene = args[i];
		Host.Reset ();
		Scenes.Register ();
		Host.logged = Console.WriteLine;
		if (prefs != null)
			Host.LoadPrefs (prefs);
		bool loaded = false;
		string line;
		// Once Host.quit or Host.missingScene is set, the remaining lines stay unread.
		while (!Host.quit && Host.missingScene == null && (line = Console.ReadLine ()) != null)
		{
			string[] w = line.Split ('#')[0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			// Leading "pref" lines run before the scene loads and takes its first step, so the
			// scene's scripts can read those values as they start.
			if (!loaded && w[0] != "pref")
			{
				loaded = true;
				Host.Load (scene);
				Host.Frame (Host.step);
			}
			try
			{
				Run (w);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine ("Can't read \"" + line + "\": " + e.Message);
			}
		}
		// With empty input the scene still loads and takes one step, so a missing scene still sets
		// the exit code.
		if (!loaded)
		{
			Host.Load (scene);
			Host.Frame (Host.step);
		}
		if (prefs != null)
			Host.SavePrefs (prefs);
		if (Host.quit)
			Console.WriteLine ("The game quit.");
		return Host.missingScene == null ? 0 : 1;
	}

	static void Run (string[] w)
	{
		switch (w[0])
		{
			case "click": Host.Click (float.Parse (w[1]), float.Parse (w[2])); break;
			case "key": Host.Key (w[1]); break;
			case "touch": Host.Touch (float.Parse (w[1]), float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4])); break;
			case "wait": Host.Wait (float.Parse (w[1])); break;
			// The third word is optional; without it the method is called with no argument.
			case "send": Send (w[1], w[2], w.Length > 3 ? w[3] : null); break;
			case "pref":
				// A dot makes the value a float: "pref senstivityValue 3.5" calls SetFloat, while
				// "3" calls SetInt.
				if (w[2].Contains ('.'))
					PlayerPrefs.SetFloat (w[1], float.Parse (w[2]));
				else
					PlayerPrefs.SetInt (w[1], int.Parse (w[2]));
				break;
			case "screen": Print (); break;
			default: Console.WriteLine ("Unknown command: " + w[0]); break;
		}
	}

	/// <summary>SendMessage as the absent callers do; the argument takes the receiving method's parameter type.</summary>
	static void Send (string name, string method, string arg)
	{
		GameObject target = Host.Find (name);
		if (target == null)
		{
			Console.WriteLine ("No live object is named " + name);
			return;
		}
		if (arg == null)
		{
			target.SendMessage (method);
			return;
		}
		// Takes the parameter type of the first one-parameter method with that name, public or
		// not, on target's own components. The filter drops the children that
		// GetComponentsInChildren also returns. When no such method is found, type is null and the
		// argument is sent as a string.
		Type type = target.GetComponentsInChildren<MonoBehaviour> ().Where (c => c.gameObject == target).SelectMany (c => c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (m => m.Name == method && m.GetParameters ().Length == 1).Select (m => m.GetParameters ()[0].ParameterType).FirstOrDefault ();
		object value = arg;
		// A method that takes an int receives int.Parse(arg), so "send Controller SomeMethod 3"
		// passes 3, not "3".
		if (type == typeof (int))
			value = int.Parse (arg);
		else if (type == typeof (float))
			value = float.Parse (arg);
		else if (type == typeof (Transform) || type == typeof (GameObject))
		{
			GameObject found = Host.Find (arg);
			if (found == null)
			{
				Console.WriteLine ("No live object is named " + arg);
				return;
			}
			value = type == typeof (Transform) ? (object)found.transform : found;
		}
		target.SendMessage (method, value);
	}

	static void Print ()
	{
		foreach (Host.GuiItem item in Host.drawn)
			Console.WriteLine (item.kind + " " + item.rect + (item.text == string.Empty ? string.Empty : " \"" + item.text.Replace ("\n", "\\n") + "\"") + (string.IsNullOrEmpty (item.style) ? string.Empty : " " + item.style));
		foreach (string text in Host.Texts ())
			Console.WriteLine ("GUIText \"" + text + "\"");
	}
}
