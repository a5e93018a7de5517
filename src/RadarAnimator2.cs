/*
 * Runs the same glow sweep and delayed particle burst as RadarAnimator, without spawning waves on
 * touch.
 */
using UnityEngine;
using System.Collections;

public class RadarAnimator2 : MonoBehaviour {
	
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


	
	void FixedUpdate () {
		if(glow.transform.position.x > minX){
				//counting on fixed to be 0.2 sec
			glow.transform.position = new Vector2(glow.transform.position.x - (speed*Time.deltaTime*10),glow.transform.position.y);
		}else {
			glow.transform.position = startPos;
			// One Emit coroutine starts per reset, and each emits its own burst two seconds later.
			StartCoroutine(Emit ());
		
		
	}
	}
	
	IEnumerator Emit (){
		yield return new WaitForSeconds(2);
		particle.Emit(Random.Range(minEmit,maxEmit));
		
	}
}
