using UnityEngine;

[System.Serializable]
public class ZN_KicsitMozgatoBasz : MonoBehaviour
{
	public float curX;

	public float curZ;

	public void Start()
	{
		curX = base.transform.position.x;
		curZ = base.transform.position.z;
	}

	public void Update()
	{
		// Drifts 0.01 units per second along local x and z. Once world x passes start + 0.01, or z
		// passes start + 0.007, that axis snaps back.
		base.transform.Translate(0.01f * Time.deltaTime, 0f, 0.01f * Time.deltaTime);
		if (!(base.transform.position.x <= curX + 0.01f))
		{
			float x = curX;
			Vector3 position = base.transform.position;
			base.transform.position = new Vector3(x, position.y, position.z);
		}
		if (!(base.transform.position.z <= curZ + 0.007f))
		{
			float z = curZ;
			Vector3 position2 = base.transform.position;
			base.transform.position = new Vector3(position2.x, position2.y, z);
		}
	}
}
