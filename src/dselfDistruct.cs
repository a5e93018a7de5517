using UnityEngine;

public class dselfDistruct : MonoBehaviour {
	
	private float startTime;
	
	public float lifeTime;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Destroyed on the first frame after lifeTime seconds of scaled time have passed since
		// Start.
		if( Time.time - lifeTime > startTime){
			Destroy (gameObject);
		}
	}
}
