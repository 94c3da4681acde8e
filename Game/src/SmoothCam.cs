using UnityEngine;

public class SmoothCam : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // GameControllerAnimal.CamStart sends this when an arrow leaves, Camhit when it lands.
    void CamValStart()
    {
        camera.enabled = true;
    }

    void CamValHit()
    {
        camera.enabled = false;
    }

 
}
