/*
 * Shows a full-screen mission screen that switches between a scrollable brief text and the
 * mission's saved stats, with buttons to start the mission, open its leaderboard or switch views.
 * The stats flag, flipped only by the Stats and Brief buttons, chooses what OnGUI draws. Update
 * adds touch drags to the scroll position that OnGUI passes to the scroll view. Start finds the
 * tagged music player once, so that starting the mission can destroy it. Escape returns to the
 * level select scene.
 */
using UnityEngine;

public class LevelBrief : MonoBehaviour {
	
	public GUISkin skin;
	
	private Vector2 scrollViewVector = Vector2.zero;
	public string brief;
	public string missionToLoad;
	
	public AudioClip briefAudio;
	
	public int missionN;
	
	/// <summary>
	/// Height of the scroll view's content rect, so the brief scrolls only as far as this value
	/// allows.
	/// </summary>
	public int ScrollLength;
	
	private bool stats;
	
	private GameObject musicPlayer;
	
	public GameObject bleep;

	public string leaderBoardID;

	// Use this for initialization
	void Start () {
		GameObject musicObject = GameObject.FindWithTag ("MusicPlayer");
		
		if (musicObject != null) 
		{
			musicPlayer = musicObject;
		}
		
		if (musicObject == null) 
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))  {

			Instantiate(bleep, new Vector3(0,0,0), Quaternion.identity);
			Application.LoadLevel("LevelSLCT");
			
		}
		
		
		if (Input.touchCount > 0)    
		{  
			// Only a moving first touch counts, and its vertical delta is added so that dragging
			// scrolls the brief.
			if(Input.GetTouch(0).phase == TouchPhase.Moved)    
			{   
				//calculate new scroll position   
				scrollViewVector.y += Input.GetTouch(0).deltaPosition.y;  
			}      
		}
	}
	
	void OnGUI () {
		GUI.skin = skin;

		GUI.Box (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width  * 0.96f, Screen.height * 0.96f), "Mission " + missionN);
		
		GUILayout.BeginArea(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width  * 0.96f, Screen.height * 0.96f));
		
		if (!stats){
			
			scrollViewVector = GUI.BeginScrollView (new Rect( 20 , 35 , (Screen.width  * 0.96f), (Screen.height * 0.7f)), scrollViewVector, 
			                                        new Rect(0, 0, 400, ScrollLength));
			GUILayout.Label(brief);

			GUI.EndScrollView ();
		}
		
		else {
			
			// Both values are read from PlayerPrefs under keys built from the mission scene name,
			// and each is 0 if it was never saved.
			int accomplished = PlayerPrefs.GetInt(missionToLoad + "_ACCOMPLISHED_EVER", 0);
			int scoreBest = PlayerPrefs.GetInt(missionToLoad + "_SCORE_BEST", 0);
			
			GUILayout.Label("\n");
			
			if (accomplished > 0) GUILayout.Label(" Mission Accomplished");
			else GUILayout.Label(" Mission yet to be Accomplished");
			
			GUILayout.Label(" Best Score: " + scoreBest);
		}
		
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(Screen.width * 0.07f, Screen.height * 0.85f, Screen.width  * 0.85f, Screen.height * 0.09f));
		
		GUILayout.BeginHorizontal();
		
		if(GUILayout.Button("Start Mission"))
		{	
			Application.LoadLevel(missionToLoad);
			 // The music object is destroyed on leaving for the mission; if no tagged object was
			 // found, nothing is destroyed.
			 if( musicPlayer != null){
				Destroy(musicPlayer);
			}
		}


		// The cast needs Play Games to be the active social platform.
		if(GUILayout.Button("G+"))
		{	
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderBoardID);
		}

		if (!stats){
			if(GUILayout.Button("Stats"))
			{	
				Instantiate(bleep, new Vector3(0,0,0), Quaternion.identity);
				stats = true;
			}
		}
		
		
		else {
			if(GUILayout.Button("Brief"))
			{	
				Instantiate(bleep, new Vector3(0,0,0), Quaternion.identity);
				stats = false;
			}
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		
	}
}
