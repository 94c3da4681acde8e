using UnityEngine;

/// <summary>
/// Sits on the archer's Spawn_hit object. The shot animation's event reaches Throw_Arrow through
/// ArcherControll.ThrowArrow: the arrow leaves from here along this object's forward axis.
/// </summary>
public class SpawnScript : MonoBehaviour
{
	public GameObject arrow;
	public bool isArrowThrown;
	public bool follow;

	public void Throw_Arrow ()
	{
		isArrowThrown = true;
		GameObject newArrow = Instantiate (arrow, transform.position, transform.rotation);
		GameObject.FindGameObjectWithTag ("Controller").SendMessage ("ArrowSoundThrow");

		// The arrow flies to what the ray meets within 100 units, or straight on when it meets nothing.
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, 100))
			newArrow.GetComponent<AutoDestroy> ().hitp (hit);
	}
}
