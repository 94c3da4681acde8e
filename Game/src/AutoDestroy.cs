/*
 * Drives a fired arrow for its 8-second life. It flies straight, is told what it struck through
 * hitp, and then either pushes a physics body or sticks into an enemy. Enemy hits are handled in
 * Hit_Enemy: near hits stick at once, and far hits fly to the point first. Each enemy hit reports
 * to GameControllerAnimal and sends RagDollREnable and ArrowHit up the struck hierarchy.
 */
using UnityEngine;


public class AutoDestroy : MonoBehaviour 
{
    /// <summary>
    /// Lifetime in seconds. Update destroys the arrow once it has counted down to zero, even after
    /// it is attached.
    /// </summary>
    private float time = 8;
    bool colided = false;
    private float native_width = 1280.0f;
    public LayerMask myLayerMask;
    private float native_height = 800.0f;
    public GameObject post;
    public TrailRenderer line;

    ZombieAI zombieScr;
    Animal_AI animalScr;
    GameObject arrow_parent;
    Vector3 point_des;
    bool flyingToEnemy = false;
    int hitEnemy;

    public GameControllerAnimal cntrol;
    public GameObject BloodParticle;
    RaycastHit hit;
    public bool spwanp = false;

    int i;
    int j;
    Transform closest;
    Transform arm1;
    Transform leg1;
    Transform chest1;
    Transform head1;
    public int Zombiespoint;
    public GameObject ParticalHead;

    public string AIName;

	void Start () 
    {
        cntrol = GameObject.FindWithTag("Controller").GetComponent<GameControllerAnimal>();
        line = gameObject.GetComponent<TrailRenderer>();
        cntrol.CamStart();
	}
    bool enemy_ = false;
    bool target_ = false;
    bool ischild = false;
    /// <summary>
    /// An enemy root is retagged dead at once, so a later arrow on the same body returns at the
    /// first check. spwanp then tells Hit_Enemy to process the hit on the next Update. Any other
    /// surface just stores the hit and ends the straight flight.
    /// </summary>
    public void hitp(RaycastHit hit1)
    {
        if (hit1.collider.gameObject.transform.root.gameObject.tag.Equals("dead"))
            return;

        if (hit1.collider.gameObject.transform.root.gameObject.tag.Equals("enemy"))
        {
            AIName = hit1.collider.gameObject.transform.root.gameObject.name;
            hit = hit1;
            enemy_ = true;
            hit.collider.gameObject.transform.root.gameObject.tag = "dead";
            spwanp = true;
        }
        else
        {
            hit = hit1;
            colided = true;
        }
    }

    void Update()
    {
        if (time>0)
            time -= Time.deltaTime;
        else
        Destroy(gameObject);

        // Spins 15 degrees around the forward axis each frame until the arrow is parented to a hit
        // body.
        if (!ischild)
            transform.Rotate(0,0,15);

        if (enemy_)
            Hit_Enemy();
        else if (!colided)
        {
            // Free flight at 10 units per second along the arrow's own forward axis.
            gameObject.transform.position += gameObject.transform.TransformDirection(Vector3.forward) * Time.deltaTime *10;
        }
        else if(!target_)
        {
            // Homes on the stored point at 25.5 units/s and stops for good within 0.1 units. A
            // struck Rigidbody then gets a push of 8000 along the arrow's forward axis, with blood
            // spawned 1 unit below the point.
            if (Vector3.Distance(gameObject.transform.position, hit.point) > 0.1f)
            {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, hit.point, Time.deltaTime * 25.5f);
            }
            else
            {
                target_ = true;
                if (hit.collider.gameObject.GetComponent<Rigidbody>())
                {
                    Instantiate(BloodParticle, new Vector3(hit.point.x, hit.point.y - 1, hit.point.z), Quaternion.identity);
                    Vector3 forward_dir = transform.TransformDirection(Vector3.forward);
                    hit.rigidbody.AddForceAtPosition(forward_dir * 8000, hit.point);
                }
            }
            
        }

    }

    /// <summary>
    /// The spwanp block runs once per hit. A hit closer than 4 units sticks at once. Farther hits
    /// set flyingToEnemy, so the arrow travels at 14 units/s first; a hit at distance 12 takes
    /// about 12/14, or 0.86 s.
    /// </summary>
    void Hit_Enemy()
    {
        if (spwanp)
        {
            spwanp = false;
            float dis = hit.distance;
            GameObject enemy_Ai = hit.collider.gameObject.transform.root.gameObject;
            point_des = hit.point;
            colided = true;
            flyingToEnemy = true;
            animalScr = enemy_Ai.GetComponent<Animal_AI>();
            if (dis < 4)
            {
                cntrol.hitAiName(AIName);

                flyingToEnemy = false;

                transform.position = point_des;
                // Parenting to the struck collider makes the arrow move with the ragdoll, and
                // ischild stops the spin.
                gameObject.transform.parent = hit.collider.gameObject.transform;
                // Both messages go up the hierarchy with DontRequireReceiver, so parts without
                // handlers raise no error.
                hit.collider.gameObject.SendMessageUpwards("RagDollREnable", SendMessageOptions.DontRequireReceiver);
                hit.collider.gameObject.SendMessageUpwards("ArrowHit", SendMessageOptions.DontRequireReceiver);
                Vector3 forward_dir = transform.TransformDirection(Vector3.forward);
                hit.rigidbody.AddForceAtPosition(forward_dir * 8000, hit.point);

                Instantiate(BloodParticle, new Vector3(point_des.x, point_des.y - 1, point_des.z), Quaternion.identity);

                ischild = true;

                // Only this near branch calls countEnemeyDie. The far branch calls Camhit instead.
                cntrol.countEnemeyDie();
            }
        }

        if (flyingToEnemy)
        {
            if (Vector3.Distance(gameObject.transform.position, point_des) > 0.1f)
            {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, point_des, Time.deltaTime * 14);
            }
            else
            {
                // Arrival within 0.1 units runs the same sticking steps as the near case.
                cntrol.hitAiName(AIName);
                cntrol.Camhit();
                flyingToEnemy = false;
                Instantiate(BloodParticle, new Vector3(point_des.x, point_des.y - 1, point_des.z), Quaternion.identity);
                ischild = true;
                hit.collider.gameObject.SendMessageUpwards("RagDollREnable", SendMessageOptions.DontRequireReceiver);
                hit.collider.gameObject.SendMessageUpwards("ArrowHit", SendMessageOptions.DontRequireReceiver);
                gameObject.transform.parent = hit.collider.gameObject.transform;
                Vector3 forward_dir = transform.TransformDirection(Vector3.forward);
                hit.rigidbody.AddForceAtPosition(forward_dir * 8000, hit.point);
            }
        }
    }
}
