/*
 * On a timer set in Start, spawns a random prefab from Zombies at this position while fewer than
 * EnemyVal objects tagged "enemy" exist and the controller is not in a wave pause. Each spawn adds
 * one to the controller's total_count.
 */
using UnityEngine;

public class ZombieSpawn : MonoBehaviour
{

    public GameObject[] Zombies;
    public float delay;
    public float timeRepeat;
    public GameController cntrol;
    private bool isStart;
    public int EnemyVal;
    private int indx;
    // Use this for initialization
    void Start()
    {
        cntrol = GameObject.FindWithTag("Controller").GetComponent<GameController>();
        InvokeRepeating("Spawn", delay, timeRepeat);
        // Set after the timer starts, and it overrides any inspector value.
        EnemyVal = 5;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Spawn()
    {
        var enemies = GameObject.FindGameObjectsWithTag("enemy");
        if (enemies.Length < EnemyVal && !cntrol.wave_pause)
        {


            // The integer overload excludes 5, so it picks 0 to 4. Zombies needs five entries, and
            // a null slot falls back to index 3.
            int i = Random.Range(0, 5);



            if (Zombies[i] == null)
                i = 3;

            GameObject.Instantiate(Zombies[i], transform.position, Quaternion.identity);
            cntrol.total_count++;
        }
    }

}
