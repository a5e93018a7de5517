/*
 * Setting shakeNow starts a shake that jitters the position randomly within shakeDist of a resting
 * point for shakeTime seconds.
 */
using UnityEngine;
using System.Collections;

public class Shake : MonoBehaviour {
	
	public bool shakeNow;
	public float shakeTime;
	public float shakeDist;
	public Vector3 naturalPos; 
	int shakes;
	
	// Update is called once per frame
	void Update () {
	
		if(shakeNow){
			shakeNow = false;
			StartCoroutine(Shakem(shakeTime,shakeDist));
		}
	}
	
	IEnumerator Shakem(float shakeTime, float shakeDistance)
    {
		float startTime = Time.time;
        // The counter lets shakes overlap: only the first records the resting point, and only the
        // last to end restores it.
        if(shakes++ == 0)
            naturalPos = transform.position;
        while(Time.time < startTime + shakeTime)
        {
			
            transform.position = naturalPos + Random.insideUnitSphere * shakeDistance;
            yield return null;
        }
		if(--shakes == 0)
			transform.position = naturalPos;
    }
}
