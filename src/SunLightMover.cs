/*
 * Raises the object in steps, at most one every updateEvery seconds, until the total moved reaches
 * maxMovement.
 */
using UnityEngine;

public class SunLightMover : MonoBehaviour {
	
	public float maxMovement;
	public float moveSpeed;
	public float updateEvery;
	
	private float movedBy;
	
	private float lastMove;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The limit is checked before each step, so the last step can overshoot maxMovement by up
		// to one step.
		if(Time.time > lastMove + updateEvery && movedBy < maxMovement){
			movedBy = movedBy + moveSpeed*Time.deltaTime*10;
			lastMove = Time.time;
			transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed*Time.deltaTime*10,transform.position.z);
		}
	}
}
