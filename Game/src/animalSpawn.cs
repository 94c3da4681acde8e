/*
 * Spawns the prefabs in Zombies in array order, one per timer tick, at this position and turned
 * only by this spawner's yaw. Spawning stops once spawnIndex passes EnemyVal.
 */
using UnityEngine;

public class animalSpawn : MonoBehaviour
{

    public GameObject[] Zombies;
    public float delay;
    public float timeRepeat;
    public GameControllerAnimal  cntrol;
 
    private bool isStart;
    public int EnemyVal;
    private int indx;
    private int spawnIndex;
   
    void Start()
    {
       
        InvokeRepeating("Spawn", delay, timeRepeat);

        spawnIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Spawn()
    {
      
            // With EnemyVal 4, indices 0 to 4 spawn, so there are EnemyVal + 1 spawns and Zombies
            // needs at least that many entries.
            if(spawnIndex>EnemyVal)
               {
                return;
            }
            


            

            // A null slot jumps the index to 3, and spawning continues from there.
            if (Zombies[spawnIndex] == null)
                spawnIndex = 3;

        GameObject.Instantiate (Zombies [spawnIndex], transform.position, Quaternion.Euler(0,transform.eulerAngles.y,0));
            spawnIndex++;
       

    }


  
}
