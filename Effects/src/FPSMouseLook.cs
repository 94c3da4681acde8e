/*
 * Turns touch drags into first-person view rotation of this object and keeps fire and tap state in
 * public fields. Each frame while time runs, Update shrinks the tap window and calls MouseLook,
 * which scans every active touch. One finger at a time is tracked through lastFingerId, and its
 * drag deltas turn the transform: yaw around y and, depending on axes, pitch clamped between
 * minimumY and maximumY.
 */
using UnityEngine;

[System.Serializable]
public class FPSMouseLook : MonoBehaviour {
	

	
	public global::MouseLook.RotationAxes axes = global::MouseLook.RotationAxes.MouseXAndY;
	public float sensitivityX = 2f;
	public float sensitivityY = 2f;
	
	private float minimumX = -360f;
	private float maximumX = 360f;

	public float minimumY = -80f;
	public float maximumY = 80f;

    private float rotationY = 0f;
    private float rotationX = 0f;
	[HideInInspector]
	public float currentSensitivity;
	float fingerDownTime = 0;
	public int tapCount;
	public float tapTimeWindow;
	public Rect touchZoneMouse;
	
	public bool touchPad;
	
	public int lastFingerId = -1;
    public float tapTimeDelta = 0.3f;

    public bool Fire_Btn = false;
    public bool Fire_Btn_down = false;
    public Vector2 touch_Pos = new Vector2();    

	public virtual void  Awake () {
		// The zone covers the whole screen, so every touch counts as inside unless the rect is
		// changed later.
		touchZoneMouse = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public virtual void  Update () {
		if (Time.timeScale == 0)
			return;
		
		// Once the window reaches zero or less, the next new finger restarts the count at 1.
		tapTimeWindow -= Time.deltaTime;
		MouseLook();
	}

	public virtual void  MouseLook () {
		int count = Input.touchCount;
		for (int i = 0; i < count; i++) {
			Touch touch = Input.GetTouch (i);
                bool inside = false;
                Vector2 pos = touch.position;
                // Touch positions start at the bottom left, while the rect is measured from the
                // top, so y is flipped before Contains.
                pos.y = Screen.height - pos.y;

                if(this.touchZoneMouse.Contains(pos))
                    inside=true;

                if(inside && (lastFingerId == -1 || lastFingerId!=touch.fingerId)) {
                        lastFingerId = touch.fingerId;
                        if (tapTimeWindow > 0) {
                            tapCount++;
                        }
                        else {
                          tapCount = 1;
                          tapTimeWindow = tapTimeDelta;
                        }
                        if(touch.phase == TouchPhase.Began)
                            Fire_Btn_down = true;
                } else Fire_Btn_down = false;
				if (lastFingerId == touch.fingerId) {
					if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						Fire_Btn = false;
						Fire_Btn_down = false;
						// Resetting to -1 lets the next touch inside the zone take over tracking.
						lastFingerId = -1;}
					 else Fire_Btn = true;
					
					if (axes == global::MouseLook.RotationAxes.MouseX) {
					
						 transform.Rotate (0,touch.deltaPosition.x * sensitivityX,0);				
					}
			
					else {
						rotationY += touch.deltaPosition.y * sensitivityY;
						
                        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
						// Yaw is read back from the transform so it builds on the current heading.
						// Pitch lives in rotationY: 78 plus a delta of 2 at sensitivity 2 gives
						// 82, which is clamped to 80.
						rotationX = transform.localEulerAngles.y;
						if (axes == global::MouseLook.RotationAxes.MouseXAndY)
							rotationX += touch.deltaPosition.x * sensitivityX;
						transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
						
					}
				}
		}
	}
}
