/*
 * Moves moveThis to whatever point the mouse is over. While the left button is held, it spawns
 * createThis[0] and explosion there at most once every 0.1 seconds.
 */
using UnityEngine;

[System.Serializable]
public class ZN_Raycast : MonoBehaviour
{
	public GameObject moveThis;

	public RaycastHit hit;

	public GameObject[] createThis;

	public GameObject explosion;

	public float cooldown;

	public float changeCooldown;

	public int selected;

	public void Start()
	{
	}

	public void Update()
	{
		if (cooldown > 0f)
		{
			cooldown -= Time.deltaTime;
		}
		if (changeCooldown > 0f)
		{
			changeCooldown -= Time.deltaTime;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// When the ray from Camera.main hits no collider, nothing moves or spawns.
		if (Physics.Raycast(ray, out hit))
		{
			moveThis.transform.position = hit.point;
			if (Input.GetMouseButton(0) && cooldown <= 0f)
			{
				Object.Instantiate(createThis[0], moveThis.transform.position, moveThis.transform.rotation);
				Object.Instantiate(explosion, moveThis.transform.position, moveThis.transform.rotation);
				cooldown = 0.1f;
			}
		}
	}
}
