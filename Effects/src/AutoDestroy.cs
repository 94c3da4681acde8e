/*
 * Flies the object forward at 4 units per second until its forward ray finds a collider not tagged
 * "enemy" within 0.2 units, then parents the object to that collider; it destroys itself when its
 * time runs out.
 */
using UnityEngine;

[System.Serializable]
public class AutoDestroy : MonoBehaviour {
	public float time;
	public LayerMask myLayerMask;
	public bool colided = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down in seconds; Destroy takes effect at frame end, so the rest of this Update
		// still runs.
		if(time>0){time-=Time.deltaTime;}else{Destroy(this.gameObject);}
		RaycastHit hit;
		Debug.DrawRay(this.transform.position, this.transform.forward * 100, Color.red);
		if (Physics.Raycast(this.transform.position, this.transform.TransformDirection(Vector3.forward),out hit,100,myLayerMask)){
			var dist = hit.distance;
			Debug.Log(hit.collider.gameObject.name+":"+dist);
				if(colided == false && dist<=0.2f){
				if(!hit.collider.gameObject.tag.Equals("enemy")){
					colided = true;
					// The new parent carries the stuck object along, and colided halts further
					// movement and re-parenting.
					this.gameObject.transform.parent = hit.collider.gameObject.transform;
				}
				
			}
		}
		
		if(colided == false){
			this.gameObject.transform.position = this.gameObject.transform.position + this.gameObject.transform.TransformDirection(Vector3.forward)*Time.deltaTime*4;
		}
	}
}
