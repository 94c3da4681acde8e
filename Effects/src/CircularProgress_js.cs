/*
 * Turns a value into a stepped progress fraction and writes it to the material's "_Progress"
 * property.
 */
using UnityEngine;
 
[System.Serializable]
public class CircularProgress_js : MonoBehaviour {
 
	public float rate;
	public float i;
 
	public bool en_pressed1, en_pressed2;
 
	void Start () {
		en_pressed1 = true;
	}
 
	public void Bar_Value(float val){
 
 
		// Bands exclude their lower bound and include their upper one, so 1.2 and 1.5 both give
		// 0.15; values at or below 0.2 or above 8 fall through to 0.
		if(0.2f < val && val <= 1f)
			i = 0.1f;
		else if(1f < val && val <= 1.5f)
			i = 0.15f;
		else if(1.5f < val && val <= 2f)
			i = 0.2f;
		else if(2f < val && val <= 2.5f)
			i = 0.25f;
		else if(2.5f < val && val <=3f)
			i = 0.3f;
		else if(3f < val && val <=3.5f)
			i = 0.35f;
		else if(3.5f < val && val <=4.5f)
			i = 0.4f;
		else if(4.5f < val && val <=5f)
			i = 0.5f;
		else if(5f < val && val <=5.5f)
			i = 0.55f;
		else if(5.5f < val && val <= 6.5f)
			i = 0.6f;
		else if(6.5f < val && val <= 7f)
			i = 0.67f;
		else if(7f < val && val <= 7.6f)
			i = 0.73f;
		else if(7.6f < val && val <= 8f)
			i = 0.75f;
		else
			i = 0.00f;
 		// Renderer.material gives this object its own material instance, so other users of the
 		// shared material are unaffected.
 		GetComponent<Renderer>().material.SetFloat("_Progress",i); 
 
	}
 
	void Update () {
	}
 
	 
	void FixedUpdate () {
	}
}
