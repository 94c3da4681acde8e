/*
 * Chases the player with the same distance check and "Action" switching as ZombieAI, but every
 * instance moves along its negative forward axis and faces with a 180 degree offset. It neither
 * looks up the controller nor checks the time scale, and Update expects anim to be assigned.
 * ArrowHit sets gameOver, which stops Update, removes the Animator and CharacterController, clears
 * the child rigidbodies' motion and destroys the object after 4 seconds.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ZonmbieA2nd : MonoBehaviour
{


    public float ROTATE_SPEED = 15.0f;
    public float movementSpeed = 5.0f;
    public float gravity = 20.0f;
    public float speed = 1f;
    public float Distance;
    private GameObject player;
    private Vector3 moveDirection;
    private CharacterController _controller;
    private Transform _playerTransform;
    public Animator anim;
    public bool gameOver = false;
    public GameObject Rag_Doll;
    private float maxRotSpeed = 400.0f;
    private float minTime = 0.1f;
    private float velocity = 0.0f;
    private ArcherControll player_Control;


    void Start()
    {
        _controller = GetComponent<CharacterController>();
        player = GameObject.FindGameObjectWithTag("Player");
        player_Control = player.GetComponent<ArcherControll>();

    }
    public void FollowEffect()
    {
        player_Control.FollowEffect();
    }

    private void Update()
    {

        if (gameOver)
        {
            return;
        }
        // Beyond Distance it walks with Action 0; within it, MoveIdle runs only on the frame
        // Action changes to 1.
        float dist = Vector3.Distance(transform.position, player.transform.position);
        if (dist > Distance)
        {
            Move(player.transform);

            if (anim.GetInteger("Action") != 0)
            {
                anim.SetInteger("Action", 0);
            }
        }
        else if (!gameOver && anim.GetInteger("Action") != 1)
        {
            anim.SetInteger("Action", 1);
            MoveIdle(player.transform);
        }

    }

    private void Move(Transform target)
    {
        // Negative forward, together with the 180 degree yaw target below, moves the model toward
        // the player while its transform's back faces them.
        moveDirection = transform.forward * -1;
        // Use moveDirection length for velocity
        moveDirection *= speed;

        // Gravity grows only over one frame here, so y is reset each call to about -gravity/60 at
        // 60 fps.
        moveDirection.y -= gravity * Time.deltaTime;

        _controller.Move(moveDirection * Time.deltaTime);

        Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
        Vector3 currentAngles = transform.rotation.eulerAngles;

        transform.rotation = Quaternion.Euler(currentAngles.x,
            Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y + 180, ref velocity, minTime, maxRotSpeed),
            currentAngles.z);

    }
    private void MoveIdle(Transform target)
    {



        // Reuses the horizontal part left by the last Move, so the final step continues in that
        // direction.
        moveDirection.y -= gravity * Time.deltaTime;

        _controller.Move(moveDirection * Time.deltaTime);

        Vector3 targetAngles = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
        Vector3 currentAngles = transform.rotation.eulerAngles;

        transform.rotation = Quaternion.Euler(currentAngles.x,
            Mathf.SmoothDampAngle(currentAngles.y, targetAngles.y + 180, ref velocity, minTime, maxRotSpeed),
            currentAngles.z);
    }
    public void ArrowHit()
    {
        if (!gameOver)
        {
           

            gameOver = true;
           // RagDollREnable runs before and after the components are destroyed, and each call sets
           // every child rigidbody's linear and angular velocity to zero.
           RagDollREnable();
            Destroy(anim);
            Destroy(_controller);
             RagDollREnable();

            StartCoroutine(DestroyObject());
        }
    }
    IEnumerator DestroyObject()
    {

        // Half the 8 second delay used by ZombieAI.
        yield return new WaitForSeconds(4);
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

        // Unlike ZombieAI's version, this does not change isKinematic; it only clears velocities.
        Rigidbody[] childRigidBody = this.gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in childRigidBody)
        {
            if (rb != null)
            {
                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
            }
        }
    }
    public void slow()
    {

        // Walking stops, while the animation keeps playing at a fifth of its speed.
        speed = 0f;
        anim.speed = 0.2f;

    }

}
