/*
 * Offers a Bullet Time button that toggles slow motion while the GameController is not frozen.
 * Update holds Time.timeScale at 0.4 and counts timeLeft down, and NormalTime deducts the time
 * used from the budget.
 */
using UnityEngine;

public class PowerGui : MonoBehaviour {
	
	public float bulletTime;
	private bool slow;
	public GUISkin skin;
	private float startTime;
	private float endTime;
	private float timeLeft;
	GameController gameController;
	
	private bool enabledd;
	
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt("XP",0) > 1500){
			// Uses integer division: 3100 XP gives 15 seconds, and 6000 XP gives 30, which is
			// capped to 25. At 1500 XP or less, a previously saved BULLET value is still used.
			bulletTime = PlayerPrefs.GetInt("XP",0) / 200;
			if(bulletTime > 25){
				bulletTime = 25;
			}
			PlayerPrefs.SetFloat("BULLET",bulletTime);
			PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetFloat("BULLET",0) >0){
				enabledd = true;
				bulletTime = PlayerPrefs.GetFloat("BULLET",0);
		}
		
		timeLeft = bulletTime;
		
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null ) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
	}
	
	void OnGUI () {
		
		GUI.skin = skin;
		if(enabledd){
			
		GUILayout.BeginArea(new Rect((Screen.width*0.07f),(Screen.height*0.905f), (Screen.width * 0.85f),(Screen.height * 0.095f)));
		GUILayout.BeginHorizontal();
		if(GUILayout.Button ("Bullet Time " + timeLeft)){
			if(!gameController.freez){
				if(!slow){
				
				BulletTime();
			}
			else{
				NormalTime();
			}
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		}
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		if(slow){
			// Time.time is scaled, so the budget counts slowed seconds.
			if(Time.time < startTime + bulletTime){
				if(!gameController.freez){
				timeLeft = bulletTime - (Time.time - startTime);
				Time.timeScale = 0.4f;
			}}
			else {if(!gameController.freez){
				NormalTime();					} 
					}
					
		}
	}
	
	void BulletTime(){
		slow = true;
		startTime = Time.time;
	}
	void NormalTime(){
		slow = false;
		endTime = Time.time;
		
		// The remaining budget carries over to the next activation: a 15-second budget started at
		// 10 and stopped at 14 leaves 11.
		bulletTime = bulletTime - (endTime - startTime);
		
		Time.timeScale = 1; 
		
		}
}
