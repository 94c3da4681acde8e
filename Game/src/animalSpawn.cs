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
    private int i;
   
    void Start()
    {
       
        InvokeRepeating("Spawn", delay, timeRepeat);

        i = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Spawns one prefab per call in array order, keeping the spawner's yaw, and stops once the
    /// index exceeds EnemyVal.
    /// </summary>
    void Spawn()
    {
      
            if(i>EnemyVal)
               {
                return;
            }
            


            

            if (Zombies[i] == null)
                i = 3;

        GameObject.Instantiate (Zombies [i], transform.position, Quaternion.Euler(0,transform.eulerAngles.y,0));
            i++;
       

    }


  
}
