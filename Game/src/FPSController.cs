using UnityEngine;

/// <summary>
/// Turns the player toward the yaw and pitch that MouseLook hands to Aim, easing at the saved
/// sensitivity while StopTouch is on.
/// </summary>
public class FPSController : MonoBehaviour
{
	public float sensitivityX = 3;
	public float sensitivityY = 3;
	public bool StopTouch = true;

	private Vector2 aimAngles;

	void Start ()
	{
		// MainMenu's OK saves the slider's value; 3 is where the slider starts.
		sensitivityX = PlayerPrefs.GetFloat ("senstivityValue", 3);
		sensitivityY = sensitivityX;
	}

	/// <summary>x is the yaw, y the pitch, in degrees.</summary>
	public void Aim (Vector2 angles)
	{
		aimAngles = angles;
	}

	void Update ()
	{
		if (!StopTouch)
			return;

		Vector3 angles = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (angles.x, aimAngles.y, Time.deltaTime * sensitivityY),
		                                          Mathf.LerpAngle (angles.y, aimAngles.x, Time.deltaTime * sensitivityX), 0);
	}
}
