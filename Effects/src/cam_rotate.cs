using UnityEngine;

[System.Serializable]
public class cam_rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins in place about world up at 1.5 degrees per second.
		transform.RotateAround(transform.position, Vector3.up, Time.deltaTime * 1.5f);
	}
}
