using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the start program's scenes and plays them as a player or an absent caller would.</summary>
static class Game
{
	/// <summary>A fresh start: the saved preferences, then the scene's load and its first frame.</summary>
	public static void Start (string scene, params (string key, int value)[] prefs)
	{
		Host.Reset ();
		Scenes.Register ();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt (key, value);
		Host.Load (scene);
		Host.Frame (Host.step);
	}

	/// <summary>The archer hunt at that mission with the boy, past the objective's Start.</summary>
	public static void StartArcherHunt (int mission)
	{
		Start ("animalGame_Scene", ("Value", mission), ("ArcherVal", 1));
		Host.Wait (2.6f);
		Press ("StartBtn");
		Host.Frame (Host.step);
	}

	/// <summary>Whether the last frame's GUI drew this text, style or texture.</summary>
	public static bool Shows (string textOrName)
	{
		return Host.drawn.Any (item => item.text == textOrName || item.style == textOrName);
	}

	/// <summary>Clicks the middle of the button that the last frame drew with this style.</summary>
	public static void Press (string style)
	{
		Host.GuiItem button = Host.drawn.LastOrDefault (item => item.kind == "Button" && item.style == style);
		Assert.True (button.style == style, "no " + style + " button on screen");
		Host.Click (button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
	}

	public static T Get<T> (string objectName)
	{
		GameObject found = Host.Find (objectName);
		Assert.True (found, "no live object named " + objectName);
		return found.GetComponent<T> ();
	}

	public static void Send (string objectName, string method, object value = null)
	{
		Host.Find (objectName).SendMessage (method, value);
	}

	public static bool Logged (string line)
	{
		return Host.log.Contains (line);
	}
}
