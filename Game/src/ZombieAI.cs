/*
 * Each zombie walks toward the player until it is within Distance, then switches its Animator's
 * "Action" to 1 and turns to face the player. Start finds the controller and player by tag, marks
 * certain clone names as the second kind, and makes child rigidbodies kinematic. The second kind
 * moves along its negative forward axis and faces with a 180 degree offset. ArrowHit ends the
 * zombie: it sets gameOver, which makes Update return early, and it removes movement and
 * animation, lets the rigidbodies fall and destroys the object after 8 seconds.
 */
using System.Collections;
using UnityEngine;

public class ZombieAI : MonoBehaviour
{
    public float ROTATE_SPEED = 15.0f;
    public float movementSpeed = 5.0f;
    public float gravity = 20.0f;
    public float speed = 1f;
    public float Distance;
    public GameObject player;
    private Vector3 moveDirection;
    private CharacterController _controller;
    private Transform _playerTransform;
    public Animator anim;
    public bool gameOver = false;
    public GameObject Rag_Doll;
    public bool isZombie2nd=false;
    public GameController Controller1;
    private GameObject controllerObject;
    private float maxRotSpeed = 400.0f;
    private float minTime = 0.1f;
    private float velocity = 0.0f;
    public ArcherControll player_Control;
    private void Start()
    {
        controllerObject = GameObject.FindGameObjectWithTag("Controller");
        Controller1 = controllerObject.GetComponent<GameController>();
        _controller = GetComponent<CharacterController>();
        player = GameObject.FindGameObjectWithTag("Player");
      player_Control = player.GetComponent<ArcherControll> ();
        // Matches exact instance names, so only these six prefabs, spawned as clones, get the
        // reversed movement and facing.
        if (gameObject.name.Equals("female_N3(Clone)") || gameObject.name.Equals("female_z4N(Clone)") || gameObject.name.Equals("female_zN2(Clone)") || gameObject.name.Equals("male_z6N(Clone)") || gameObject.name.Equals("male_zN4(Clone)") || gameObject.name.Equals("male_zN5(Clone)"))
        {
            Debug.Log("zombiesss11");
            isZombie2nd = true;
        }
        else
        {
            isZombie2nd = false;
        }
        
        Controller1.ZombieSound();
         // Kinematic bodies stay under animation control until ArrowHit releases them to physics.
         Rigidbody[] childRigidBody = this.gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in childRigidBody)
        {
            rb.isKinematic = true;
        }
        // Overrides any inspector value, so Move and MoveIdle always use 40.
        gravity = 40;
    }
    /// <summary>
    /// Copies the controller's isOver flag, so a finished game also stops Update.
    /// </summary>
    public void gameovert()
    {
        gameOver=Controller1.isOver;
      

    }
    public void ragdoll()
    {
    }
    public void FollowEffect()
    {
        player_Control.FollowEffect();
    }
   
    private void Update()
    {
                 // Set by ArrowHit or gameovert; after ArrowHit the controller and Animator are
                 // gone, so no code below may run.
                 if(gameOver){
                    return;
               }
            

        if (anim == null)
        {
            return;
        }
        // At a global time scale of exactly 0.8 the animation is frozen and the zombie neither
        // moves nor turns; any other scale restores a frozen animator to speed 1.
        if (Time.timeScale == 0.8f && anim != null)
        {

            anim.speed = 0f;
           return;
        }else if(anim != null && anim.speed == 0)
        {
            anim.speed = 1f;
        }

        float dist = Vector3.Distance(transform.position, player.transform.position);
        if (dist > Distance)
        {
            Move(player.transform);
           if(anim.GetInteger("Action") != 0){
              anim.SetInteger("Action",0);
            }
        }
        else if (!gameOver && anim.GetInteger("Action") != 1)
        {
              anim.SetInteger("Action",1);
            MoveIdle(player.transform);
        }
   
    }
    
    private void Move(Transform target)
    {
        
        if (isZombie2nd==false)
        {
            // Example with speed 1 and gravity 40 at 60 fps: y becomes about -0.67, so each frame
            // moves about 0.017 forward and 0.011 down.
            moveDirection = transform.forward;
            // Use moveDirection length for velocity
            moveDirection *= speed;

            moveDirection.y -= gravity * Time.deltaTime;

            _controller.Move(moveDirection * Time.deltaTime);

            // Only the yaw is smoothed toward the player, with a 0.1 second smooth time and at
            // most 400 degrees per second. Pitch and roll keep their current values.
            Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
            Vector3 currentAngles = transform.rotation.eulerAngles;

            transform.rotation = Quaternion.Euler(currentAngles.x,
                Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y, ref velocity, minTime, maxRotSpeed),
                currentAngles.z);
        }
        else if (isZombie2nd==true)
        {  
            // For these models the yaw target is offset by 180 degrees, so the back of the
            // transform faces the player and moving along negative forward still heads toward
            // them.
            moveDirection = transform.forward * -1;
           
            moveDirection *= speed;

            moveDirection.y -= gravity * Time.deltaTime;

            _controller.Move(moveDirection * Time.deltaTime);

            Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
            Vector3 currentAngles = transform.rotation.eulerAngles;

            transform.rotation = Quaternion.Euler(currentAngles.x,
                Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y + 180, ref velocity, minTime, maxRotSpeed),
                currentAngles.z);
         
        }
    }
    private void MoveIdle(Transform target)
    {
      
        if (isZombie2nd==false)
        {
            // moveDirection keeps the horizontal part from the last Move, so this step still
            // slides along it while gravity is added again.
            moveDirection.y -= gravity * Time.deltaTime;

            _controller.Move(moveDirection * Time.deltaTime);

            Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
            Vector3 currentAngles = transform.rotation.eulerAngles;

            transform.rotation = Quaternion.Euler(currentAngles.x,
                Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y, ref velocity, minTime, maxRotSpeed),
                currentAngles.z);
        }
        if (isZombie2nd==true)
        {
            moveDirection.y -= gravity * Time.deltaTime;

            _controller.Move(moveDirection * Time.deltaTime);

            Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
            Vector3 currentAngles = transform.rotation.eulerAngles;

            transform.rotation = Quaternion.Euler(currentAngles.x,
                Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y+180, ref velocity, minTime, maxRotSpeed),
                currentAngles.z);
        }
     
    }
    public void ArrowHit()
    {
        // The guard makes repeated arrow hits take effect once.
        if(!gameOver) {

            gameOver=true;
            Destroy(_controller);
            Destroy(anim);
             // Making the child bodies non-kinematic lets the ragdoll fall once the
             // CharacterController and Animator are removed.
             RagDollREnable();
            StartCoroutine(DestroyObject());
        }
    }
    IEnumerator DestroyObject()

    {
        
        // The ragdoll stays in the scene for 8 seconds before the object is destroyed.
        yield return new WaitForSeconds(8);
         Destroy(gameObject);
    }
    private void RagDollDisable()
    {
         Collider[] childColliders = this.gameObject.GetComponentsInChildren<Collider>();
        foreach (Collider col in childColliders)
        {
            if (col != null)
                col.isTrigger = true;
        }
    }
    private void RagDollEnable()
    {
        Collider[] childColliders = this.gameObject.GetComponentsInChildren<Collider>();
        foreach (Collider col in childColliders)
        {
            if (col != null)
                col.isTrigger = false;
        }
    }
    private void RagDollREnable()
    {

        Rigidbody[] childRigidBody = this.gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in childRigidBody)
        {
            rb.isKinematic = false;
        }
    }
    public void slow(){
       if (anim != null)
        {

            // Applies only when an Animator is assigned; it slows the walk to 0.2 and freezes the
            // animation.
            speed = 0.2f;
            anim.speed = 0;

        }
    }
}
