/*
 * Turns touch drags on the left half of the screen into look angles and sends them to
 * FPSController.Aim every frame. One finger is tracked at a time through lastFingerId. Its drag
 * deltas, scaled by sensitivity, accumulate into rotationX and rotationY, and the tracking is
 * released when that touch ends or is cancelled.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {

public RotationAxes axes = RotationAxes.MouseXAndY;

float rotationY=0F;

private float Swidth,
Sheight;

private Vector2 ratio;
public float sensitivityX = 15F;
public float sensitivityY = 15F;

public FPSController FPSmotor;
public ArcherControll a_Cntrl;
public CNAbstractController MovementJoystick;


public float minimumX = -60F;
public float maximumX = 60F;

public float minimumY = -60F;
public float maximumY = 60F;

float rotationX = 180F;

private float fingerDownTime;

private int lastFingerId =-1;

private int tapCount; // number of taps

private float tapTimeWindow;   //time to count succesive taps

private float tapTimeDelta = 0.3F;



Rect touchZoneMouse;
private bool touchPad;

private bool Fire_Btn;
private bool Fire_Btn_down;

private Vector2 touch_Pos;
void Awake(){
	FPSmotor = GetComponent<FPSController>();
	Swidth = 1280;
	Sheight = 800;
	ratio.x = Screen.width / Swidth;
	ratio.y = Screen.height / Sheight;
	sensitivityX = 1f;
	sensitivityY = 1f;
	// The look zone is the left half of the screen, in GUI coordinates with the origin at the top
	// left.
	touchZoneMouse = new Rect(0, 0, Screen.width/2, Screen.height);

	
	
}
void OnGUI(){

}

public void rotationLocal(float posi){
	rotationX = posi;

}
void Update ()
{
	// No look input is read while the game is paused through a zero time scale.
	if(Time.timeScale ==0) return;
	
	MouseLookFps();
	FPSmotor.Aim (new Vector2( rotationX, rotationY));

}

void Start ()
{
	

	// Make the rigid body not change rotation
	if (GetComponent<Rigidbody>())
		GetComponent<Rigidbody>().freezeRotation = true;

}



private void MouseLookFps (){
	int touchCount = Input.touchCount;
	
	for ( int j =0; j< touchCount; j++){
		Touch touch = 	Input.GetTouch (j);	
		bool inside=false;
		Vector2 pos = touch.position;
		// Touch positions start from the bottom left, so y is flipped to match the GUI-space zone.
		pos.y = Screen.height - pos.y;
		if(touchZoneMouse.Contains (pos) ){
			
			inside = true;
		}
		if(inside){
		// A finger in the zone that is not the tracked one becomes the tracked finger. A new touch
		// inside the tap window raises tapCount; otherwise tapCount restarts at 1.
		if (lastFingerId == -1 ||lastFingerId != touch.fingerId) {
				lastFingerId = touch.fingerId;
			if (tapTimeWindow > 0) {
				tapCount++;
			} else {
				tapCount = 1;
				tapTimeWindow = tapTimeDelta;
			}
			if (touch.phase == TouchPhase.Began) {
				Fire_Btn_down = true;
			}
			
			
		} else Fire_Btn_down = false;
		} else Fire_Btn_down = false;
		
		// Only the tracked finger's movement turns the view, even when several touches are active.
		if (lastFingerId == touch.fingerId) {
			if (touch.phase == TouchPhase.Ended ||touch.phase == TouchPhase.Canceled) {
				Fire_Btn = false;
				Fire_Btn_down = false;
				lastFingerId = -1;
				
				
			} else Fire_Btn = true;
			
			
			
			if (axes == RotationAxes.MouseXAndY){
				
				rotationX += touch.deltaPosition.x * sensitivityX;
				// The vertical drag is inverted, so dragging up lowers rotationY.
				rotationY += touch.deltaPosition.y * sensitivityY *-1;
				
			}
			else if (axes == RotationAxes.MouseX)
				
			{
				transform.Rotate(0, touch.deltaPosition.x * sensitivityX,  0);
				
				
				rotationX += touch.deltaPosition.x * sensitivityX;
				
			}
			else
			{
				
				rotationY += touch.deltaPosition.y * sensitivityY;
				
			}
			
			
		}
		
	}
}



public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}

}
