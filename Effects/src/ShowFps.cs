/*
 * Shows the average frame time and frame rate in a GUIText object that it creates lazily. The
 * reading refreshes once per second of real time, and the object is destroyed when the component
 * is disabled.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ShowFps : MonoBehaviour
{
	private GUIText gui;

	private float updateInterval;

	private double lastInterval;

	private int frames;

	public ShowFps()
	{
		updateInterval = 1f;
	}

	public void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void OnDisable()
	{
		if (gui)
		{
			UnityEngine.Object.DestroyImmediate(gui.gameObject);
		}
	}

	public void Update()
	{
		frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		// Real time ignores Time.timeScale; for example, 58 frames over 1.02 s gives 56.86 FPS and
		// 17.6 ms.
		if (realtimeSinceStartup > lastInterval + updateInterval)
		{
			if (!gui)
			{
				GameObject displayObject = new GameObject("FPS Display", typeof(GUIText));
				// The object is hidden from the hierarchy and never saved, so an edit-mode
				// instance does not end up in the scene.
				displayObject.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSave | HideFlags.NotEditable;
				displayObject.transform.position = new Vector3(0f, 0f, 0f);
				gui = displayObject.guiText;
				gui.pixelOffset = new Vector2(5f, 55f);
			}
			float fps = (float)(frames / (realtimeSinceStartup - lastInterval));
			float msPerFrame = 1000f / Mathf.Max(fps, 1E-05f);
			gui.text = msPerFrame.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
			frames = 0;
			lastInterval = realtimeSinceStartup;
		}
	}
}
