/*
 * Moves an enemy with a CharacterController in one of two modes picked in Start from the
 * PlayerPrefs key "value". When it is 8 the enemy wanders forward and turns away from obstacles
 * found by a forward raycast. Otherwise it steers to targetBox[0] and then to targetBox[1], and
 * reaching target1 deactivates it and calls controle.target_gone. The Idlemove coroutine pauses
 * movement with an idle pose and later resumes it at run speed. Soundon replays the AudioSource at
 * random intervals, and StopEveryThing or StopEveryThingdost freeze the animator and end all
 * Update work.
 */
using UnityEngine;
using System.Collections;

public class Animal_AI : MonoBehaviour
{
	public float ROTATE_SPEED = 15.0f;
	public float movementSpeed = 5.0f;
	public float gravity = 20f;
    public float Distance;
	public GameObject player;
	private Vector3 moveDirection = Vector3.zero;
	private CharacterController _controller;
	private Transform _playerTransform;
	public float speed = 1.0f;
	public float raycastHieght = 1.2f;
	public Animator anim;
	public bool gameOver = false;
	public GameObject Rag_Doll;
	public bool isZombie2nd;
	public bool isRun;
	public bool isMissionVal;
	public bool isNotarcher;
	public bool istrue;
	public bool ishit;
	public bool isArcherdie;

	public AudioClip crashSoft;
	public AudioClip crashHard;
	AudioSource source;

	public Game_Controler controle;
	GameObject controllerObject;
	public GameObject[] targetBox;

	Animal_AI[] Enemynotmove;
	
	private float maxRotSpeed = 400;
	private float minTime = 0.1f;

	/// <summary>
	/// Angular velocity that Mathf.SmoothDampAngle carries between frames in Move; it must persist
	/// across calls for the smoothing to work.
	/// </summary>
	private float velocity = 0;

	private float distancePosi;
	private int targetIndex;
	private int dist;
	private int missionVal;
	private int SoundVal;

	public bool attack = false;
	private bool run_Stop = false;
	private bool isSound;

	public ArcherControll player_Control;
	public AudioClip DieSound;

	private bool isStop;
	public bool target_set = false;

	public Transform Myself;
	private bool dosti;
	// Use this for initialization
	void Start () 
	{
		Myself = transform;
		source = GetComponent<AudioSource>();

		// A value of 8 selects wandering with no targets. Any other value needs targetBox to have
		// at least two slots and needs scene objects tagged target0 and target1.
		missionVal = PlayerPrefs.GetInt("value");
		isRun = false;
		isMissionVal = false;

		controllerObject = GameObject.FindGameObjectWithTag("Controller");
		controle = controllerObject.GetComponent<Game_Controler> ();

		_controller = GetComponent <CharacterController> ();

		if (missionVal == 8) 
		{
			target_set = false;
		}
		else 
		{
			targetBox[0] = GameObject.FindGameObjectWithTag ("target0");
			targetBox[1] = GameObject.FindGameObjectWithTag ("target1");
			targetIndex = 0;
			target_set = true;
		}

		SoundVal = PlayerPrefs.GetInt ("Soundoff");
		soundfunc ();
		// Every child Rigidbody starts kinematic, so the ragdoll bones follow the animation
		// instead of simulating.
		Rigidbody[] RagDollComponents = gameObject.GetComponentsInChildren<Rigidbody> ();
		
		foreach (Rigidbody comps in RagDollComponents) 
		{
			comps.isKinematic = true;
		}
		gravity = 100;

		StartCoroutine (Idlemove ());

	}

	/// <summary>
	/// After 4 s, if the enemy is not already running, it picks pose 0 or 1 (integer Random.Range
	/// excludes the upper bound) and sets isMissionVal, which halts movement in Update. After 15 s
	/// more, runMove resumes movement.
	/// </summary>
	public IEnumerator Idlemove() 
	{
		yield return new WaitForSeconds (4);
		int pose = Random.Range (0, 2);
		if (!isRun) 
		{
			isMissionVal = true;
			anim.SetInteger ("ActionA", pose);
		}
		yield return new WaitForSeconds (15);

		if (isMissionVal) 
		{
			runMove();
		}
	}

	/// <summary>
	/// The isRun guard means only the first call sets ActionA to 2 and speed to 5 and clears
	/// isMissionVal. Later calls do nothing.
	/// </summary>
	public void runMove( ) 
	{
		if (!isRun)
		{
			isRun = true;
			anim.SetInteger ("ActionA", 2);
			isMissionVal = false;
			speed = 5;
		
		}
	}

	void soundfunc() 
	{
		StartCoroutine (Soundon());

	}

	/// <summary>
	/// Waits 8 to 14 whole seconds, plays the clip, waits 4 s, then schedules itself again through
	/// soundfunc. If Soundoff is not 0 or the source is already playing, the chain ends and nothing
	/// more is scheduled.
	/// </summary>
	IEnumerator Soundon() 
	{
		int delay = Random.Range(8, 15);
		yield return new WaitForSeconds (delay);
		if (SoundVal == 0 && !source.isPlaying) 
		{ 
			source.Play ();
			yield return new WaitForSeconds (4);
			soundfunc(); 
		}
	}

	void Update ()
	{
		if (dosti)
			return;

		if (gameOver) 
		{
			return;
		}
		// At a timeScale of exactly 0.3 the animator is frozen and the enemy does not move this
		// frame. Otherwise an animator left at speed 0 is set back to 1.
		if (Time.timeScale == 0.3f && anim != null) 
		{
			anim.speed = 0;
			return;
		} 
		else 
		{
			if (anim != null && anim.speed == 0)
				anim.speed = 1;
		}

		// While wandering, a 10-unit ray cast from raycastHieght above the pivot turns the enemy
		// 90 degrees whenever it meets anything other than an Enemy or dead root or a tarrain
		// collider. The turn repeats each frame until the ray is clear.
		if (!target_set) 
		{
			Debug.DrawRay(this.transform.position + new Vector3(0.0f, raycastHieght, 0.0f),
			              transform.TransformDirection(Vector3.forward)*10, Color.red);
			RaycastHit hit;
			if (Physics.Raycast(this.transform.position + new Vector3(0.0f, raycastHieght, 0.0f),
			                    transform.TransformDirection(Vector3.forward), out hit, 10)) 
			{
				if (!hit.collider.gameObject.transform.root.gameObject.tag.Equals("Enemy") && !hit.collider.gameObject.transform.root.gameObject.tag.Equals("dead") && !hit.collider.gameObject.tag.Equals("tarrain")) 
				{
					this.transform.localEulerAngles = new Vector3 (this.transform.localEulerAngles.x, this.transform.localEulerAngles.y + 90, this.transform.localEulerAngles.z);
				}
			}
		}
		

		if (!isMissionVal && !target_set) 
		{
			moveDirection = transform.forward;
			moveDirection *= speed;
			// Gravity is subtracted before the whole vector is scaled by deltaTime. With gravity
			// 100 and a frame of 0.02 s, y becomes -2 and the frame's downward step is -0.04.
			moveDirection.y -= gravity * Time.deltaTime;
			_controller.Move(moveDirection * Time.deltaTime);
		}

		// Once the enemy is airborne, gravity rises from 100 to 700, and nothing in this class
		// lowers it again.
		if (!_controller.isGrounded)
		{
			gravity = 700;
		}

		if (!isMissionVal && target_set) 
		{
			Move( targetBox[targetIndex].transform );
		}
	}

	/// <summary>
	/// Moves forward as in the wandering branch, then eases the yaw toward the target with
	/// SmoothDampAngle (0.1 s smoothing, at most 400 degrees per second). LookAt afterwards sets
	/// the facing straight at the target, pitch included.
	/// </summary>
	void Move(Transform target)
	{
		moveDirection = transform.forward;
		moveDirection *= speed;
		moveDirection.y -= gravity * Time.deltaTime;
		_controller.Move(moveDirection * Time.deltaTime);

		Vector3 targetRotation = Quaternion.LookRotation(target.transform.position - this.transform.position).eulerAngles;
		Vector3 oldRotation = transform.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(oldRotation.x, Mathf.SmoothDampAngle(oldRotation.y, targetRotation.y, ref velocity, minTime, maxRotSpeed), oldRotation.z);
		this.transform.LookAt(target);
	}
	
	/// <summary>
	/// target0 switches the goal to targetBox[1], while target1 deactivates this enemy and notifies
	/// the controller.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "target0")
			targetIndex = 1;
		else if (other.gameObject.tag == "target1")
		{
			gameObject.SetActive(false);
			controle.target_gone();
		}
	}

	/// <summary>
	/// Both stop methods freeze the animator. This one sets gameOver and the next sets dosti, and
	/// either flag makes Update return before any movement. Neither method is called within this
	/// class.
	/// </summary>
	void StopEveryThing() 
	{
		if (!gameOver) 
		{
			gameOver = true;
		}
		anim.speed = 0;
	}

	void StopEveryThingdost() 
	{
		dosti = true;
		anim.speed = 0;
	}
}
