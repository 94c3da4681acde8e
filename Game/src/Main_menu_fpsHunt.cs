/*
 * Empty MonoBehaviour whose Start and Update methods do nothing.
 */
using UnityEngine;

public class Main_menu_fpsHunt : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
