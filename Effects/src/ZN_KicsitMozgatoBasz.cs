/*
 * Drifts the object slowly along its local x and z axes. It snaps each world coordinate back to
 * its start once it passes 0.01 beyond it for x, or 0.007 for z.
 */
using UnityEngine;

[System.Serializable]
public class ZN_KicsitMozgatoBasz : MonoBehaviour
{
	public float curX;

	public float curZ;

	public void Start()
	{
		curX = transform.position.x;
		curZ = transform.position.z;
	}

	public void Update()
	{
		transform.Translate(0.01f * Time.deltaTime, 0f, 0.01f * Time.deltaTime);
		if (transform.position.x > curX + 0.01f)
		{
			Vector3 position = transform.position;
			transform.position = new Vector3(curX, position.y, position.z);
		}
		if (transform.position.z > curZ + 0.007f)
		{
			Vector3 position = transform.position;
			transform.position = new Vector3(position.x, position.y, curZ);
		}
	}
}
