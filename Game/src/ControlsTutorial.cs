/*
 * Shows one tutorial message centred at the top of the screen. The message fades in while showMsg
 * is set and fades out once it is cleared. Other scripts supply the text and the visibility
 * through the two setters, and OnGUI advances the fade each time it runs.
 */
using UnityEngine;

public class ControlsTutorial : MonoBehaviour 
{
	private bool showMsg = false;
	private string message = string.Empty;
	private Rect textArea;
	private GUIStyle style;
	
	private Color textColor;
	
	private int w = 550, h = 100;

	void Awake()
	{
		style = new GUIStyle();
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = 36;
		style.wordWrap = true;
		
		textColor = Color.white;
		// Alpha starts at 0, so the label is invisible until showMsg turns on.
		textColor.a = 0;
		
		// Centred horizontally in the top band; for example, a 1280-wide screen gives x =
		// (1280-550)/2 = 365.
		textArea = new Rect((Screen.width-w)/2, 0, w, h);
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		
		if (Input.GetKeyDown("escape"))
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
	}
	
	void OnGUI()
	{
		if (showMsg)
		{
			// Alpha changes by 0.5 per second, so a full fade in or out takes about two seconds.
			if (textColor.a <= 1)
				textColor.a += 0.5f * Time.deltaTime;
		}
		else
		{
			if (textColor.a > 0)
				textColor.a -= 0.5f * Time.deltaTime;
		}
		
		style.normal.textColor = textColor;
		GUI.Label(textArea, message, style);
	}
	
	public void setShowMsg(bool show)
	{
		this.showMsg = show;
	}
	
	public void setMessage(string msg)
	{
		this.message = msg;
	}
}
