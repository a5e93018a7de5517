/*
 * On touching a rocket or target, destroys both objects and spawns deathWave at this object's
 * position. It first detaches the particle emitter and stops emission, so the emitter fades and
 * destroys itself.
 */
using UnityEngine;

public class destroydbycontactF : MonoBehaviour {
	
	public ParticleEmitter emit;
	
	public GameObject deathWave;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter2D (Collider2D other) {
		//destory earth
		if(other.tag == "rocket" ||other.tag == "target"){
			DetachParticles();
			Destroy(gameObject);
			
			// Destroy takes effect at the end of the frame, so the position can still be read
			// here.
			Instantiate(deathWave,gameObject.transform.position,Quaternion.identity);
			
			Destroy(other.gameObject);
		}
	}
	
	public void DetachParticles(){
		emit.transform.parent = null;
      emit.maxEmission = 0;
      emit.GetComponent<ParticleAnimator>().autodestruct = true;
	}
}
