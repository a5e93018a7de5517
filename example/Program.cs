// Plays the engine's part: makes the scene asked for with the game's own scripts and their
// inspector values, reads the player's input from standard input a line at a time, runs the
// frames and prints what the screen shows and the levels that the scripts ask for.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

class Program {
	
	static void Main (string[] args) {
		// With no argument the game starts at MainMenu; an unknown name makes Load return false,
		// so commands then run on an empty scene.
		Load(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Words are split on single spaces; an unknown first word matches no case and just
			// runs the default two frames.
			string[] word = line.Split(' ');
			// An input's own frame, and one that shows what it did.
			int frames = 2;
			Console.WriteLine("> " + line);
			switch (word[0]) {
			case "touch":
				// The phase must be a TouchPhase name in its exact case, and the touch lasts one
				// frame, since Engine.Frame clears Input.touches at its end.
				Input.touches = new[] { new Touch { position = new Vector2(Number(word[1]), Number(word[2])), phase = Enum.Parse<TouchPhase>(word[3]),
					deltaPosition = word.Length > 5 ? new Vector2(Number(word[4]), Number(word[5])) : Vector2.zero } };
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(word[1]);
				break;
			case "click":
				// Everything after "click " is the label, so it may hold spaces; GUI.Pressed
				// matches by prefix, so "click Bullet Time" also presses "Bullet Time 15".
				GUI.click = line.Substring(6);
				break;
			case "contact":
				// The tagged Contact object joins the scene and stays there even when no object
				// has the first name and ?. skips the message.
				GameObject other = new GameObject("Contact");
				other.tag = word[2];
				Engine.scene.FirstOrDefault(g => g.name == word[1])?.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
				break;
			case "wait":
				// Seconds become 0.02-second frames: "wait 0.3" runs 15.
				frames = (int)Math.Round(Number(word[1]) / 0.02f);
				break;
			case "pref":
				int whole;
				float real;
				// Whole numbers become ints, then invariant-culture decimals floats, else strings;
				// PlayerPrefs hands a value back only to the getter of its stored type, so "pref
				// BULLET 5" is not seen by GetFloat.
				if (int.TryParse(word[2], out whole)) PlayerPrefs.SetInt(word[1], whole);
				else if (float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out real)) PlayerPrefs.SetFloat(word[1], real);
				else PlayerPrefs.SetString(word[1], word[2]);
				frames = 0;
				break;
			case "show":
				foreach (GameObject g in Engine.scene) {
					Transform t = g.transform;
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:0.00}, {2:0.00}) angle {3:0.0} scale {4:0.00}",
						g.name, t.position.x, t.position.y, t.rotation.eulerAngles.z, t.localScale.x));
				}
				frames = 0;
				break;
			}
			// Stops at the frame in which a script asks for a level, so the old scene runs no
			// further frame.
			for (int i = 0; i < frames && Application.levelAsked == null; i++) Engine.Frame(0.02f);
			if (frames > 0) Print();
			// A loaded scene's first frame may itself ask for a level, hence a loop; a name Load
			// does not know, such as an index other than 2, is echoed and the current scene keeps
			// running.
			while (Application.levelAsked != null) {
				string level = Application.levelAsked;
				Console.WriteLine("level asked: " + level);
				Application.levelAsked = null;
				// Level index 2 is the first mission, where MenuController's restart goes.
				if (Load(level == "2" ? "Level01" : level)) {
					// One frame runs the new scripts' Start and OnGUI so there is something to
					// print.
					Engine.Frame(0.02f);
					Print();
				}
			}
		}
	}
	
	static float Number (string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
	
	static void Print () {
		// GUI.texts holds only the last frame's OnGUI output; a multi-line box prints a line each
		// and blank lines are dropped.
		foreach (string text in GUI.texts.SelectMany(t => t.Split('\n')).Where(t => t.Trim().Length > 0)) Console.WriteLine("  " + text);
		foreach (GameObject g in Engine.scene) {
			GUIText text = g.GetComponent<GUIText>();
			if (text != null) Console.WriteLine("  " + text.text);
		}
	}
	
	static GameObject Make (string name, string tag = "Untagged") {
		GameObject made = new GameObject(name);
		made.tag = tag;
		return made;
	}
	
	static GameObject Bleep () {
		GameObject bleep = Engine.Prefab("Bleep");
		bleep.AddComponent<AudioSource>();
		return bleep;
	}
	
	// Makes the scene's objects, as the engine does when it loads a scene; the music player lives
	// on from scene to scene.
	static bool Load (string level) {
		string[] known = { "MainMenu", "LevelSLCT", "LevelBrif01", "Level01", "LevelSum", "Results" };
		if (!known.Contains(level)) return false;
		Console.WriteLine("loading " + level);
		// Only objects tagged MusicPlayer survive, so the menu's music plays on.
		Engine.scene.RemoveAll(g => g.tag != "MusicPlayer");
		// Bullet time in Level01 can leave timeScale below 1; each load starts at normal speed.
		Time.timeScale = 1;
		GameObject camera = Make("Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		switch (level) {
		case "MainMenu":
			// Made only when none survived a previous load, so returning to the menu keeps a
			// single player.
			if (GameObject.FindWithTag("MusicPlayer") == null) Make("Music", "MusicPlayer").AddComponent<AudioSource>();
			Make("Ads").AddComponent<CashAds>();
			GameObject wave = Engine.Prefab("RadarWave");
			wave.AddComponent<RadarTouch>();
			wave.AddComponent<ParticleSystem>();
			// The two animators are different types that share these field names, so dynamic sets
			// both alike; they also share one wave prefab.
			foreach (dynamic radar in new MonoBehaviour[] { Make("Radar").AddComponent<RadarAnimator>(), Make("Radar2").AddComponent<RadarAnimator2>() }) {
				radar.glow = Make("Glow");
				radar.wave = wave;
				radar.startPos = new Vector2(3, 0);
				radar.minX = -3;
				radar.speed = 0.5f;
				radar.particle = Make("Particles").AddComponent<ParticleSystem>();
				radar.minEmit = 5;
				radar.maxEmit = 10;
			}
			StartGame play = Make("Play").AddComponent<StartGame>();
			play.scaleBy = 0.05f;
			play.minScale = 0.5f;
			play.radar = Make("RadarSound");
			play.radar.AddComponent<AudioSource>();
			break;
		case "LevelSLCT":
			LevelSLCT select = Make("Missions").AddComponent<LevelSLCT>();
			select.bleep = Bleep();
			select.ScrollLength = 400;
			select.selectionStrings = new string[] { "Mission 1", "Mission 2", "Mission 3", "Mission 4" };
			break;
		case "LevelBrif01":
			LevelBrief brief = Make("Brief").AddComponent<LevelBrief>();
			brief.bleep = Bleep();
			brief.missionN = 1;
			brief.brief = "Missiles are coming for the earth. Hold a finger on the sky to fire at them.";
			brief.missionToLoad = "Level01";
			brief.ScrollLength = 400;
			brief.leaderBoardID = "LEVEL01";
			break;
		case "Level01":
			Shake shake = camera.AddComponent<Shake>();
			shake.shakeTime = 0.5f;
			shake.shakeDist = 0.2f;
			Make("GameController", "GameController").AddComponent<GameController>();
			Louncher launcher = Make("Launcher").AddComponent<Louncher>();
			launcher.transform.position = new Vector3(0, -4, 0);
			launcher.wave = Engine.Prefab("Wave");
			launcher.wave.AddComponent<ParticleSystem>();
			launcher.missile = Engine.Prefab("Missile");
			launcher.missile.AddComponent<Rigidbody2D>();
			launcher.missile.AddComponent<Mover>();
			launcher.missile.AddComponent<Roatet>().wait = 0.1f;
			launcher.amoBar = Make("AmmoBar");
			launcher.fireRate = 0.5f;
			launcher.amo = 5;
			launcher.reloadRate = 2;
			Make("Power").AddComponent<PowerGui>();
			destroydbycontactF earth = Make("Earth").AddComponent<destroydbycontactF>();
			earth.transform.position = new Vector3(0, -5, 0);
			GameObject trail = Make("Trail");
			trail.transform.parent = earth.transform;
			earth.emit = trail.AddComponent<ParticleEmitter>();
			earth.emit.maxEmission = 10;
			trail.AddComponent<ParticleAnimator>();
			earth.deathWave = Engine.Prefab("DeathWave");
			earth.deathWave.AddComponent<dselfDistruct>().lifeTime = 2;
			SunLightMover sun = Make("SunLight").AddComponent<SunLightMover>();
			sun.maxMovement = 2;
			sun.moveSpeed = 0.1f;
			sun.updateEvery = 1;
			break;
		case "LevelSum":
			LevelSum summary = Make("Summary").AddComponent<LevelSum>();
			summary.bleep = Bleep();
			// A prefab that the summary copies when no MusicPlayer is in the scene.
			summary.musicPlayer = Engine.Prefab("Music");
			summary.musicPlayer.tag = "MusicPlayer";
			summary.ScrollLength = 300;
			break;
		case "Results":
			MenuController results = Make("Results").AddComponent<MenuController>();
			results.score = Make("Score").AddComponent<GUIText>();
			results.restartBtn = Make("Restart").AddComponent<GUITexture>();
			// A touch inside x 300 to 500, y 100 to 180 asks for level index 2, which Main loads
			// as Level01.
			results.restartBtn.pixelInset = new Rect(300, 100, 200, 80);
			break;
		}
		return true;
	}
}
