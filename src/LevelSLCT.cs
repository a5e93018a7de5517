/*
 * Shows the mission select screen. Escape plays the bleep object and returns to MainMenu. A click
 * on the selection grid opens the chosen mission's briefing scene, but missions 2 to 4 open only
 * after the previous one's PlayerPrefs flag is set; otherwise a message is shown for a few
 * seconds.
 */
using UnityEngine;

public class LevelSLCT : MonoBehaviour {
	
	public GUISkin skin;
	public GUISkin skinMsg;
	Vector2 scrollViewVector = Vector2.zero;
	
	public int ScrollLength;
	
	int selectionGridInt = 0;
	/// <summary>
	/// Start drops this to 2 when the screen is narrower than 750 pixels, so the four buttons form
	/// two rows of two.
	/// </summary>
	int colmnN = 4;
	
	bool message=false;
	float messageStartTime;
	/// <summary>
	/// Seconds a lock message stays up: one shown at Time.time 5.0 is cleared on the first OnGUI
	/// after 7.0.
	/// </summary>
	float messageLength=2f;
	string displayMessage;
	
	public GameObject bleep;
	
	public string[] selectionStrings = new string[] {"Grid 1","Grid 2","Grid 3", "Grid 4"};
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Instantiate(bleep, new Vector3(0,0,0), Quaternion.identity);
			Application.LoadLevel("MainMenu");
		}
	}
	
	void Start(){
		if(Screen.width<750) colmnN=2;
	}
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUI.Box(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width*0.96f, Screen.height*0.96f), "Missions");
		
		GUILayout.BeginArea (new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width*0.96f, Screen.height*0.96f));
		// The content rect is 10 wide and ScrollLength tall, so only vertical scrolling happens,
		// and its range comes from the inspector value.
		scrollViewVector = GUI.BeginScrollView(new Rect(20,35,Screen.width*0.9f, Screen.height*0.85f), scrollViewVector, new Rect(0,0,10,ScrollLength));
		
		GUILayout.Label("Training");
		selectionGridInt = GUILayout.SelectionGrid(selectionGridInt, selectionStrings,colmnN);
		
		if (GUI.changed) {
			Instantiate(bleep, new Vector3(0,0,0), Quaternion.identity);
			switch(selectionGridInt){
				case 0:
					Application.LoadLevel ("LevelBrif01");
					break;
				case 1:
					// The default of 0 keeps this mission locked until the flag for mission 1 is
					// stored above 0.
					if(PlayerPrefs.GetInt("Level01_ACCOMPLISHED_EVER",0)>0)Application.LoadLevel ("LevelBrif02");
					else{
						displayMessage="You need to complete mission 1 first";
						message = true;
						messageStartTime = Time.time;
					}
					break;
				case 2:
					if(PlayerPrefs.GetInt("Level02_ACCOMPLISHED_EVER",0)>0)Application.LoadLevel ("LevelBrif03");
					else{
						displayMessage="You need to complete mission 2 first";
						message = true;
						messageStartTime = Time.time;
					}
					break;
				case 3:
					if(PlayerPrefs.GetInt("Level03_ACCOMPLISHED_EVER",0)>0)Application.LoadLevel ("LevelBrif04");
					else{
						displayMessage="You need to complete mission 3 first";
						message = true;
						messageStartTime = Time.time;
					}
					break;
			}
		}
		// End the scroll view that we began above.
		GUI.EndScrollView ();
		GUILayout.EndArea();
		
		// This is drawn after EndArea with its own skin, so the box sits over the grid and is not
		// clipped by the scroll view.
		if(message){
			GUI.skin = skinMsg;
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width*0.7f, Screen.height*0.2f), displayMessage);
			if(Time.time > messageStartTime + messageLength){
				message =false;
			}
		}
	}
}
