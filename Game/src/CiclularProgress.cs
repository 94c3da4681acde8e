/*
 * Advances the material's "_Progress" value once per frame from Start, reaching or slightly
 * passing 1 after timeToComplete seconds.
 */
using UnityEngine;
using System.Collections;

public class CiclularProgress : MonoBehaviour
{
    public int timeToComplete = 3;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(RadialProgress(timeToComplete));

    }

    IEnumerator RadialProgress(float time)
    {
        // rate is progress per second: with time 3, i grows by about 0.33 each second.
        float rate = 1.0f / time;
        float i = 0.0f;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            gameObject.renderer.material.SetFloat("_Progress", i);
            yield return 0;
        }
    }
}
