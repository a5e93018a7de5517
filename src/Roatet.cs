/*
 * Every wait seconds, turns the object to face the direction it moved during that interval,
 * looping for the object's lifetime.
 */
using UnityEngine;
using System.Collections;

public class Roatet : MonoBehaviour {
	
	public float angle;
	public float wait;
	private Vector2 oldPos;
	private Vector2 newPos;
	
	
	
	// Use this for initialization
	void Start () {
	StartCoroutine(UpdateRoatation());
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	IEnumerator UpdateRoatation(){
		while(true){
			oldPos = transform.position;
			yield return new WaitForSeconds(wait);
			
			float xDiff = transform.position.x - oldPos.x; 
    		float yDiff = transform.position.y - oldPos.y;
    		// Moving from (0,0) to (1,1) gives 45 degrees; no movement gives atan2(0,0) = 0, which
    		// faces right.
    		angle = (float)System.Math.Atan2(yDiff,xDiff) * Mathf.Rad2Deg;
			Quaternion rot = new Quaternion();
			rot.eulerAngles = new Vector3(0, 0, angle);
			transform.rotation = rot;
		}
	}
}
