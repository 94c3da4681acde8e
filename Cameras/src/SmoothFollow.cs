/*
 * Keeps this camera behind a target each LateUpdate and looks at it. The camera sits at the
 * target's height plus an offset, turned by a yaw offset, at a distance that eases toward a set
 * value. SetFollowTarget is a coroutine that switches to a close orbiting shot. It enables this
 * camera, disables every camera tagged MainCamera, slows time and sets animate_ so LateUpdate
 * swings the yaw offset, then restores everything. SetTarget and LateUpdate share angle_,
 * req_distance, animate_ and isfalse1.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
        public Transform target;
    public float distance;
    /// <summary>
    /// Distance actually used for placement; LateUpdate eases it toward distance every frame.
    /// </summary>
    private float req_distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public float DistanceDamping;
    /// <summary>
    /// Yaw offset in degrees added to the target's yaw.
    /// </summary>
    private float angle_;
    private bool left_;
    public bool animate_;
    public bool isfalse;
    /// <summary>
    /// While true, LateUpdate skips horizontal placement and only sets the height and the look
    /// direction.
    /// </summary>
    public bool isfalse1;

        public SmoothFollow()
        {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
        DistanceDamping = 3f;
        angle_ = -45;
        }

    /// <summary>
    /// Snaps the camera at once 0.28 units out at a 45 degree yaw offset. req_distance then eases
    /// from 0.4 down to 0.28.
    /// </summary>
    public IEnumerator SetFollowTarget(Transform obj)
        {
                height = 0;
                distance = 0.28f;
                req_distance = 0.4f;
                rotationDamping = 4;
                DistanceDamping = 8;
                gameObject.transform.position = obj.position;
                target = obj;
                angle_ = 45;
        Quaternion currentRotation = Quaternion.Euler(0, target.eulerAngles.y + angle_, 0);
        transform.position = target.position;
        transform.position = transform.position - (currentRotation * Vector3.forward) * distance;
        transform.rotation = currentRotation;
                gameObject.camera.enabled = true;
        // The same array is reused later, so exactly these cameras are re-enabled.
        GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
        for( int i=0;i < cams.Length;i++)
        if (cams[i].camera != null)
            cams[i].camera.enabled = false;
                Time.timeScale = 0.3f;
                // WaitForSeconds counts scaled time, so at 0.3 this lasts about 0.67 real seconds,
                // and the 3 second wait lasts about 10.
                yield return new WaitForSeconds(0.2f);
                animate_ = true;
                yield return new WaitForSeconds(3);
                Time.timeScale = 1;
        for( int i=0;i < cams.Length;i++)
        if (cams[i].camera != null)
            cams[i].camera.enabled = true;
                animate_ = false;
                gameObject.camera.enabled = false;
                isfalse = false;
    }

    /// <summary>
    /// Holds horizontal placement for 0.2 seconds while retargeting. A rotationDamping of 0 gives
    /// LerpAngle a zero factor, so the camera yaw stops following the target.
    /// </summary>
    public IEnumerator SetTarget(Transform obj)
        {
                target = obj;
                isfalse1 = true;
                DistanceDamping = 3;
                distance = 2.8f;
                rotationDamping = 0;
                yield return new WaitForSeconds(0.2f);
                isfalse1 = false;
    }

    public void SetTarget1(Transform obj)
    {
    }

    public void LateUpdate()
        {
                if (!target)
                        return;
                float wantedRotationAngle = target.eulerAngles.y;
                float wantedHeight = target.position.y + height;
                float currentRotationAngle = transform.eulerAngles.y;
                float currentHeight = transform.position.y;
                if (animate_)
                        if (left_)
                        {
                                // Lerp approaches 45 without reaching it, so the direction flips
                                // at 40. At 60 fps each frame closes about 3% of the gap.
                                angle_ = Mathf.Lerp(angle_, 45, Time.deltaTime * 2);
                                if(angle_ > 40)
                                        left_ = false;
                        }
                        else
                        {
                                angle_ = Mathf.Lerp(angle_, -45, Time.deltaTime * 2);
                                if(angle_ < -40)
                                        left_ = true;
                        }
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle + angle_, rotationDamping * Time.deltaTime);
                // Height is set directly rather than eased.
                currentHeight = wantedHeight;
                Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
                // Example: req_distance 0.4, distance 0.28, DistanceDamping 8 and deltaTime 0.02
                // give a factor of 0.16, so the new value is 0.3808.
                req_distance = Mathf.Lerp(req_distance, distance, Time.deltaTime * DistanceDamping);
                if (!isfalse1)
                {
                        transform.position = target.position;
                        transform.position = transform.position - (currentRotation * Vector3.forward) * req_distance;
                }
                Vector3 position = transform.position;
                // Applied after placement, so it overrides whatever y the placement produced.
                transform.position = new Vector3(position.x, currentHeight, position.z);
                transform.LookAt(target);
        }
}
