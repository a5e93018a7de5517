/*
 * Moves the object to follow a dragging first touch. When that touch ends, it stops the particle
 * system after one second and destroys the object after three.
 */
using UnityEngine;
using System.Collections;

public class RadarTouch : MonoBehaviour {
	

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				
				StartCoroutine(StopPlay());
				// The destroy lands two seconds after emission stops.
				Destroy(gameObject,3);
			}
		}
		
		
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				
				Vector3 click = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 10);
    	      	click = Camera.main.ScreenToWorldPoint(click);
					transform.position = click;
				
				
			}
		}
	}
	
	IEnumerator StopPlay () {
		
		yield return new WaitForSeconds(1);
		particleSystem.Stop();
		
		}
}
