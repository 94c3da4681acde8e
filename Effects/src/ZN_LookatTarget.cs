/*
 * Turns the object every frame to face lookatTarget's position.
 */
using UnityEngine;

[System.Serializable]
public class ZN_LookatTarget : MonoBehaviour
{
	public GameObject lookatTarget;

	public void Update()
	{
		transform.LookAt(lookatTarget.transform);
	}
}
