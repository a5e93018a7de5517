/*
 * Shows the end-of-mission summary. Start makes sure a tagged music player object exists, then
 * reads the last level's name, score, best score, XP and outcome from PlayerPrefs. OnGUI draws
 * these in a scrollable panel with Restart and Continue buttons. Update lets Escape go to
 * LevelSLCT and lets a one-finger drag scroll the panel.
 */
using UnityEngine;

public class LevelSum : MonoBehaviour {
	public GUISkin skin;
	public GameObject musicPlayer;
	public GameObject bleep;

	public string stats;
	public string accomplished;
	public string levelName;
	public AudioClip briefAudio;
	public int score;
	/// <summary>
	/// Height of the scroll view's content rect in OnGUI, which sets how far the stats panel can
	/// scroll.
	/// </summary>
	public int ScrollLength;

	public int best;
	public int objectsProtected;
	public int xP;
	private Vector2 scrollViewVector = Vector2.zero;
	// Use this for initialization
	void Start () {
		//does m. player exist
		GameObject check = GameObject.FindWithTag("MusicPlayer");
		if (check != null ) {
			musicPlayer = check;
		}
		// When no tagged object exists, the musicPlayer prefab is spawned and the search is
		// repeated, so the field refers to the live instance whenever that instance carries the
		// tag.
		if(check == null){
			Instantiate(musicPlayer,new Vector3(0, 0, 0), Quaternion.identity);
			Debug.Log ("Cannot find 'GameController' script");
		}
		check = GameObject.FindWithTag("MusicPlayer");
		if (check != null ) {
			musicPlayer = check;
		}
		// Every later key is built from this name: a name of Level2 reads Level2_SCORE and
		// Level2_SCORE_BEST. With nothing saved, the name falls back to MainMenu.
		levelName = PlayerPrefs.GetString("LASTPLAYED_NAME","MainMenu");
		score = PlayerPrefs.GetInt(levelName + "_SCORE",0);
		best = PlayerPrefs.GetInt(levelName + "_SCORE_BEST",0);
		xP = PlayerPrefs.GetInt("XP",0);
		if (PlayerPrefs.GetInt(levelName + "_ACCOMPLISHED",0) > 0) {
			accomplished = "Mission Accomplished!";
		}
		else{
				// An ad is shown only on the failure path.
				AdBuddizBinding.ShowAd();
			accomplished = "Mission Faild.";
		}
		stats = "Misson Score: " + score + "\nBest Score: " + best + "\nYour XP: " + xP ;
	}
	
	void Update (){
		if (Input.GetKeyDown(KeyCode.Escape)){
			Instantiate(bleep,new Vector3(0, 0, 0), Quaternion.identity);
			Application.LoadLevel("LevelSLCT");
		}
		if (Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				scrollViewVector.y += Input.GetTouch(0).deltaPosition.y;
			}
		}
	}
	
	void OnGUI () {
		GUI.skin = skin;
	GUI.Box(new Rect((Screen.width*0.02f),(Screen.height*0.02f), (Screen.width * 0.96f),(Screen.height * 0.96f)), accomplished);
		
		GUILayout.BeginArea (new Rect((Screen.width*0.02f),(Screen.height*0.02f), (Screen.width * 0.96f),(Screen.height * 0.96f)));
		scrollViewVector = GUI.BeginScrollView (new Rect (20, 35, Screen.width * 0.96f, Screen.height*0.70f), scrollViewVector, new Rect (0,0,400,ScrollLength));
		GUILayout.Label(stats);
		GUI.EndScrollView();
		GUILayout.EndArea ();
		
		GUILayout.BeginArea(new Rect((Screen.width*0.07f),(Screen.height*0.85f), (Screen.width * 0.85f),(Screen.height * 0.09f)));
		GUILayout.BeginHorizontal();
		if(GUILayout.Button ("Restart")){
			// The bleep plays and the music player is destroyed only when a reference is held; the
			// level reloads either way.
			if(musicPlayer != null){
				Instantiate(bleep,new Vector3(0, 0, 0), Quaternion.identity);
				Destroy(musicPlayer);
			}
			Application.LoadLevel(levelName);
		}
		if(GUILayout.Button ("Continue")){
			Instantiate(bleep,new Vector3(0, 0, 0), Quaternion.identity);
			Application.LoadLevel("LevelSLCT");
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
