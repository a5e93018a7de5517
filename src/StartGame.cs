/*
 * Once any 2D trigger is entered, grows the object by scaleBy and lowers the radar's audio volume
 * by 0.01 each frame until scale reaches minScale, then loads LevelSLCT.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	
	
	private bool Hit;
	public float scale;
	public float minScale;
	public float scaleBy;
	
	public GameObject radar;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Hit){
				scale += scaleBy;
				transform.localScale += new Vector3(scaleBy,scaleBy,0);
				radar.audio.volume -= 0.01f;
			if(scale >= minScale){
				Application.LoadLevel("LevelSLCT");
			}
			}
	}
	
	
	void OnTriggerEnter2D (Collider2D other){
		Hit = true;
	}
}
