/*
 * Keeps a camera behind a target each frame, easing yaw, height and distance toward wanted values.
 * Start picks the far clip plane from a stored PlayerPrefs value. SetCamWalk, SetCamAim and
 * SetDeathCam swap preset distance, damping and height values, and SetDeathCam and Target1 change
 * what LateUpdate follows. LateUpdate takes height from the target's pitch.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowPerson : MonoBehaviour
{
public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public float distanceDamping;
    /// <summary>
    /// Smoothed distance that LateUpdate moves toward distance, so a preset switch glides rather
    /// than jumps.
    /// </summary>
    private float dist;
    public int missionVal;

    public SmoothFollowPerson()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
        distanceDamping = 2;
    }

    public void Start()
        {
        // A missing key reads as 0, which gets the 110 far plane.
        missionVal = PlayerPrefs.GetInt("Value");
                if (missionVal == 1 || missionVal == 3 || missionVal == 7 || missionVal == 10 || missionVal == 12 || missionVal == 15 || missionVal == 18 || missionVal == 21 || missionVal == 23)
                        camera.far = 200;
                else
                        camera.far = 110;
    }

    public void SetCamWalk()
    {
        distance = 3.5f;
        distanceDamping = 1;
        height = 4;
    }

    public void SetCamAim()
    {
        distance = 2;
        distanceDamping = 6;
    }

    public void SetDeathCam(Transform dead_tr)
    {
        target = dead_tr;
        distance = 1.4f;
        // Mathf.Lerp clamps a negative factor to 0, so LateUpdate keeps the camera at its current
        // height.
        heightDamping = -15;
        height = 15;
    }

    public void Target1(Transform tr)
    {
        target = tr;
    }

    public void LateUpdate()
        {
                if (!target)
                        return;
                float pitchAngle = target.eulerAngles.x;
                float wantedRotationAngle = target.eulerAngles.y;
                // eulerAngles.x is in [0, 360). Values above 180 become negative, so pitching the
                // other way lowers the camera. For example, 350 becomes -10, giving -0.75 height,
                // while 20 gives +1.5.
                if (pitchAngle > 180)
                        pitchAngle = target.eulerAngles.x - 360;
                float wantedHeight = target.position.y + (pitchAngle * 0.075f);
                float currentRotationAngle = transform.eulerAngles.y;
                float currentHeight = transform.position.y;
                // The factor is a per-frame fraction: at damping 3 and 60 fps, the yaw closes 0.05
                // of the gap each frame.
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
                Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
                // dist starts at 0, so on the first frames the camera eases outward from the
                // target.
                dist = Mathf.Lerp(dist, distance, distanceDamping * Time.deltaTime);
                // The offset uses yaw only, so the camera sits dist units behind the target on the
                // horizontal plane.
                transform.position = target.position;
                transform.position = transform.position - (currentRotation * Vector3.forward) * dist;
                Vector3 position = transform.position;
                // The height is applied after the offset, so pitch never changes the horizontal
                // distance.
                transform.position = new Vector3(position.x, currentHeight, position.z);
                transform.LookAt(target);
        }
}
