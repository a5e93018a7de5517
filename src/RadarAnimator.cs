/*
 * Sweeps a glow object left from startPos to minX, then resets it and emits a random particle
 * burst two seconds later. Each new touch also spawns a wave at its world point, 10 units from the
 * camera.
 */
using UnityEngine;
using System.Collections;

public class RadarAnimator : MonoBehaviour {
	
	public GameObject glow;
	public GameObject wave;
	public Vector2 startPos;
	
	public float minX;
	public float speed;
	//particles
	public ParticleSystem particle;
	public int minEmit;
	public int maxEmit;
	 private float nextFire; 
	// Use this for initialization
	void Start () {
		glow.transform.position = startPos;

		
		
	}
	
	void Update (){
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				Vector3 click = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 10);
    	      	click = Camera.main.ScreenToWorldPoint(click);
				//instaniate wave
				Instantiate(wave,click,Quaternion.identity);
				
				
				
				

			}
		}
	
		
	}
	
	
	void FixedUpdate () {
		if(glow.transform.position.x > minX){
				//counting on fixed to be 0.2 sec
			glow.transform.position = new Vector2(glow.transform.position.x - (speed*Time.deltaTime*10),glow.transform.position.y);
		}else {
			glow.transform.position = startPos;
			StartCoroutine(Emit ());
		
		
	}
	}
	
	IEnumerator Emit (){
		yield return new WaitForSeconds(2);
		// The integer Range excludes maxEmit, so counts run from minEmit to maxEmit - 1.
		particle.Emit(Random.Range(minEmit,maxEmit));
		
	}
}
