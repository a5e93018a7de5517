/*
 * Shows the last played level's score and reloads a level by build index when a stationary touch
 * hits the restart texture. Only the LASTPLAYED values 0 and 3 set the text.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	public int lastLevelN;
	public int scoreInt;
	public int bestScoreInt;
	public GUIText score;
	
	public GUITexture restartBtn;
	public Vector3 lastTouch;
	
	// Use this for initialization
	void Start () {
		
		lastLevelN = PlayerPrefs.GetInt("LASTPLAYED",0);
		switch (lastLevelN){
		
		case 0:
		score.text = "Oops, something went horibly wrong!";
		break;
		
		case 3:
		// A saved value of 3 sends restart to build index 2; any other value, including 0, goes to
		// LoadLevel unchanged.
		lastLevelN = 2;
			scoreInt = PlayerPrefs.GetInt("LEVEL01_SCORE",0);
			bestScoreInt = PlayerPrefs.GetInt("LEVEL01_SCORE_BEST",0);
			score.text = "Level 1 Score: " + scoreInt + ", Best score: " + bestScoreInt;
		break;
		
	}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase == TouchPhase.Stationary){
				Vector3 temp = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0);
				lastTouch = temp;
				//check if restar button was clicked
				if(restartBtn.HitTest(temp)){
					Application.LoadLevel(lastLevelN);
				}
			}
		}
	}
}
