/*
 * Turns this object toward a target each LateUpdate. It either eases with Slerp or snaps with
 * LookAt, depending on smooth. Start freezes any Rigidbody rotation so physics does not also turn
 * the object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping;
    public bool smooth;

    public SmoothLookAt()
    {
        damping = 6f;
        smooth = true;
    }


    public void LateUpdate()
        {
                if (target)
                        if (smooth)
                        {
                                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                                // The factor is damping times deltaTime, so with damping 6 at 60
                                // fps about a tenth of the remaining turn is made per frame.
                                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                        }
                        else
                                transform.LookAt(target);
        }

    public void Start()
        {
                if (GetComponent<Rigidbody>())
                        GetComponent<Rigidbody>().freezeRotation = true;
        }
}
