/*
 * Shows a one-time hint when the player enters this trigger and hides it on exit. The trigger
 * object is then destroyed.
 */
using UnityEngine;

public class HintManagement : MonoBehaviour 
{
	private GameObject player;
	private ControlsTutorial manager;
	public string message = string.Empty;
	
	private bool used = false;
	
	void Awake()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// The parent object must carry the ControlsTutorial that displays the text.
		manager = transform.parent.GetComponent<ControlsTutorial>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == player && !used)
		{
				manager.setShowMsg(true);
				manager.setMessage(message);

			used = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject == player)
		{
			manager.setShowMsg(false);
			Destroy(gameObject);
		}
	}
}
