/*
 * Drives the object along its local right axis at MISSILE_SPEED, 7 by default, on each physics
 * step.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
	
	public float forceX;
	
	// Use this for initialization
	void Start () {
		
		forceX = PlayerPrefs.GetFloat("MISSILE_SPEED",7);
	}
	
	void FixedUpdate (){
		rigidbody2D.velocity = transform.right * forceX;
		}
}
