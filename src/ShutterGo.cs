using UnityEngine;





/// <summary>
/// Exposes a go flag and glow and grid references for the inspector.
/// </summary>
public class ShutterGo : MonoBehaviour {
	
	public bool go;
	
	public GameObject glow;
	public GameObject grid;
	

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(go){
		}
	}
}
