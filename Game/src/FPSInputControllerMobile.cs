using UnityEngine;

/// <summary>
/// The hunt's on-screen joystick: Game_Controler shows it with the controls and hides it without them.
/// </summary>
public class FPSInputControllerMobile : MonoBehaviour
{
	public bool _draw;
	public Texture joystickImg;

	void OnGUI ()
	{
		if (_draw)
			GUI.DrawTexture (new Rect (40, 560, 200, 200), joystickImg);
	}
}
