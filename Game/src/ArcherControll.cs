/*
 * Sets the archer's Animator "Action" integer from the mouseAim and walking flags and switches the
 * main camera between aim and walk modes with SendMessage. Triggers tagged head or Arm end play.
 * Arrow firing goes through SpawnScript: ThrowArrow forwards to spawn.Throw_Arrow, and Update
 * clears spawn.isArrowThrown once the animator leaves AimLoop. FollowEffect briefly swaps to a
 * follow camera in slow motion.
 */
using UnityEngine;
using System.Collections;

public class ArcherControll : MonoBehaviour 
{
	public Animator anim;
	public bool mouseAim;
	public bool walking;
	public bool aim_Mode = false;
	public SpawnScript spawn;
	public GameObject cam;

	public GameObject cam_follow;
	public bool Follow_;

	public int playerPower;

	public GameObject BloodParticleObj;

	public GameControllerAnimal Controller;
	public MouseLook mosusePosi;

	GameObject controllerObject;

	private bool gameOver= false;
	private int SoundVal;
	
	// Use this for initialization
	void Start ()
	{
		// Power starts at 20 and drops by one on an Arm hit.
		playerPower = 20;
		controllerObject = GameObject.FindGameObjectWithTag ("Controller");
		Controller = controllerObject.GetComponent<GameControllerAnimal> ();
	}

	public void rotationYSame()
	{
		mosusePosi.rotationLocal(this.transform.localEulerAngles.y);
	}

	void ThrowArrow(){
		spawn.Throw_Arrow ();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (!gameOver) 
		{
			// Leaving Base Layer.AimLoop clears the thrown flag, so Action 3 is held only while
			// that state is playing.
			if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.AimLoop" ))
			{
				spawn.isArrowThrown = false;
			}

			if (spawn.isArrowThrown) 
			{
				anim.SetInteger ("Action", 3);

				if (spawn.follow && !Follow_)
				{
				}
			}
			
			else if (aim_Mode) 
			{
				if(anim.GetInteger("Action") != 1)
					anim.SetInteger("Action",1);
			}
			// SetCamAim is sent once on entering aim mode. aim_Mode stays set until walking or
			// death clears it.
			if ( mouseAim && !aim_Mode) 
			{
				
				aim_Mode = true;
				cam.SendMessage ("SetCamAim");
			}
			
			// Walking is checked last, so it overrides aim: it leaves aim mode, sends SetCamWalk,
			// and Action 2 replaces any 1 or 3 set above in the same frame.
			if (walking) 
			{
				if (aim_Mode) 
				{
					aim_Mode = false;
					cam.SendMessage("SetCamWalk");
				}
				anim.SetInteger("Action",2);
			}
			else if(!aim_Mode)
                	anim.SetInteger("Action",0);

		}
	}		
			
	/// <summary>
	/// Time is slowed to 0.8 for 4 scaled seconds, which is about 5 real seconds, before both
	/// cameras and normal time are restored.
	/// </summary>
	IEnumerator FollowCam()
	{
		Follow_ = true;		
		cam_follow.camera.enabled = true;

		cam.camera.enabled = false;


		Time.timeScale = 0.8f;
		yield return new WaitForSeconds (4);
		Time.timeScale = 1;
		cam_follow.camera.enabled = false;
		cam.camera.enabled = true;
		Follow_ = false;
	}

	public void FollowEffect()
	{
		StartCoroutine(	FollowCam());
	}
	
	void OnTriggerEnter(Collider obj)
	{
		// A head trigger ends play: it spawns blood 1.2 up and 0.8 back on z, sets Action 5,
		// disables the controller, sends the death camera, and calls the controller's stopanim and
		// ragdoll.
		if (obj.gameObject.tag.Equals ("head")) 
		{
			gameOver = true;
			Instantiate(BloodParticleObj,new Vector3(this.transform.position.x,this.transform.position.y+1.2f,this.transform.position.z-0.8f), Quaternion.identity);
			anim.SetInteger("Action",5);
			this.GetComponent<CharacterController>().enabled = false;
			aim_Mode = false;
			cam.SendMessage("SetDeathCam", this.transform);
			Debug.Log ("Today last Of Alex in demo");
			Controller.stopanim();
			Controller.ragdoll();
		}
		
		// An Arm hit also ends play but leaves the CharacterController and camera as they are.
		if (obj.gameObject.tag.Equals ("Arm") && !gameOver) 
		{
			playerPower--;

			gameOver = true;
			Instantiate(BloodParticleObj,new Vector3(this.transform.position.x,this.transform.position.y+1.2f,this.transform.position.z-0.8f), Quaternion.identity);
			aim_Mode = false;
			anim.SetInteger("Action",5);

		}
	}
}
