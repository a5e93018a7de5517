using UnityEngine;
using Xunit;

// One test a job of the game, in the order of the jobs' list.
public class JobTests : Scene {
	
	[Fact]
	public void MainMenuStartUpGoesOfflineCachesAdsAndActivatesPlayGames () {
		// Set to 1 first: GetInt's default is also 1, so reading 0 shows start-up wrote the value
		// rather than leaving it unset.
		PlayerPrefs.SetInt("ONLINE", 1);
		Make("menu").AddComponent<CashAds>();
		Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("ONLINE", 1));
		Assert.Equal("YOUR_ADBUDDIZ_PUBLISHER_KEY", AdBuddizBinding.publisherKey);
		Assert.True(AdBuddizBinding.adsCached);
		Assert.IsType<GooglePlayGames.PlayGamesPlatform>(Social.Active);
	}
	
	[Fact]
	public void RadarGlowsSweepLeftGoBackAndEmitTwoSecondsLater () {
		dynamic[] radars = { Make("radar").AddComponent<RadarAnimator>(), Make("radar2").AddComponent<RadarAnimator2>() };
		foreach (dynamic radar in radars) {
			radar.glow = Make("glow");
			radar.startPos = new Vector2(1, 2);
			radar.minX = 0.1f;
			radar.speed = 1;
			radar.particle = Make("particles").AddComponent<ParticleSystem>();
			radar.minEmit = 3;
			radar.maxEmit = 4;
		}
		Frames(1);
		// One frame moves each glow 0.2 left of startPos.x 1.
		foreach (dynamic radar in radars) Assert.Equal(0.8f, (float)radar.glow.transform.position.x, 3);
		// Past minX on the sixth step: back at startPos.
		Frames(5);
		foreach (dynamic radar in radars) AssertAt(radar.glow, 1, 2);
		Frames(90);
		// After 96 frames there are still no particles; by 111 each radar has emitted minEmit's 3,
		// bracketing the two seconds in the test's name.
		foreach (dynamic radar in radars) Assert.Equal(0, (int)radar.particle.particleCount);
		Frames(15);
		foreach (dynamic radar in radars) Assert.Equal(3, (int)radar.particle.particleCount);
	}
	
	[Fact]
	public void TouchSpawnsAWaveThatFollowsTheFingerThenStopsAndGoes () {
		MakeCamera();
		GameObject wave = Engine.Prefab("wave");
		wave.AddComponent<RadarTouch>();
		wave.AddComponent<ParticleSystem>();
		RadarAnimator radar = Make("radar").AddComponent<RadarAnimator>();
		radar.glow = Make("glow");
		radar.wave = wave;
		radar.minX = -1;
		// An 800 by 480 screen with a size-5 camera at the origin gives 5/240 units a pixel: (640,
		// 360) is (240, 120) pixels from centre, so (5, 2.5).
		Touch(640, 360, TouchPhase.Began);
		GameObject spawned = Find("wave(Clone)");
		AssertAt(spawned, 5, 2.5f);
		Touch(400, 240, TouchPhase.Moved);
		AssertAt(spawned, 0, 0);
		Touch(400, 240, TouchPhase.Ended);
		Frames(45);
		// The wave stops 45 to 55 frames after the release and leaves the scene 145 to 155 frames
		// after it.
		Assert.False(spawned.GetComponent<ParticleSystem>().isStopped);
		Frames(10);
		Assert.True(spawned.GetComponent<ParticleSystem>().isStopped);
		Frames(90);
		Assert.Contains(spawned, Engine.scene);
		Frames(10);
		Assert.DoesNotContain(spawned, Engine.scene);
	}
	
	[Fact]
	public void ContactGrowsTheButtonFadesTheRadarAndLoadsMissionSelect () {
		StartGame start = Make("start").AddComponent<StartGame>();
		start.scaleBy = 0.25f;
		start.minScale = 0.5f;
		start.radar = Make("radar");
		start.radar.AddComponent<AudioSource>();
		Frames(2);
		Assert.Equal(1, start.transform.localScale.x);
		Contact(start.gameObject, "Player");
		Frames(1);
		// scaleBy 0.25 grows the scale from 1 to 1.25 in the first frame after the contact.
		Assert.Equal(1.25f, start.transform.localScale.x);
		Assert.Equal(0.99f, start.radar.audio.volume, 4);
		Assert.Null(Application.levelAsked);
		Frames(1);
		// The level is asked for one frame later, not in the growing frame.
		Assert.Equal("LevelSLCT", Application.levelAsked);
	}
	
	[Fact]
	public void MissionSelectShowsTwoColumnsOnANarrowScreenLoadsMissionOneAndGoesBack () {
		// 700 wide gives two columns; at the default 800 RuleTests sees all four in one row.
		Screen.width = 700;
		MakeSelect();
		Frames(1);
		Assert.Contains("[Grid 1] [Grid 2]", GUI.texts);
		Assert.Contains("[Grid 3] [Grid 4]", GUI.texts);
		Click("Grid 1");
		Assert.Equal("LevelBrif01", Application.levelAsked);
		Escape();
		Assert.Equal("MainMenu", Application.levelAsked);
	}
	
	[Fact]
	public void BriefScrollsShowsStatsAndLeaderboardAndStartsTheMission () {
		// CashAds makes Social.Active a PlayGamesPlatform, which the cast after the G+ click
		// needs.
		Make("menu").AddComponent<CashAds>();
		GameObject music = Make("music", "MusicPlayer");
		LevelBrief brief = Make("brief").AddComponent<LevelBrief>();
		brief.bleep = Engine.Prefab("bleep");
		brief.missionN = 1;
		brief.brief = "Defend the city.";
		brief.missionToLoad = "Level01";
		brief.ScrollLength = 1000;
		brief.leaderBoardID = "board";
		// The stats keys are missionToLoad with suffixes.
		PlayerPrefs.SetInt("Level01_ACCOMPLISHED_EVER", 1);
		PlayerPrefs.SetInt("Level01_SCORE_BEST", 420);
		Frames(1);
		Assert.Contains("Mission 1", GUI.texts);
		Assert.Contains("Defend the city.", GUI.texts);
		// A drag of 50 scrolls the brief by 50; the long ScrollLength keeps it within
		// BeginScrollView's clamp of 0 to content minus view height.
		Touch(100, 100, TouchPhase.Moved, 50);
		Assert.Equal(50, GUI.scroll.y);
		Click("Stats");
		Frames(1);
		Assert.Contains(" Mission Accomplished", GUI.texts);
		Assert.Contains(" Best Score: 420", GUI.texts);
		Click("Brief");
		Frames(1);
		Assert.Contains("Defend the city.", GUI.texts);
		Click("G+");
		Assert.Equal("board", ((GooglePlayGames.PlayGamesPlatform)Social.Active).leaderboardShown);
		Escape();
		Assert.Equal("LevelSLCT", Application.levelAsked);
		Click("Start Mission");
		Assert.Equal("Level01", Application.levelAsked);
		// Starting the mission takes the music player out of the scene.
		Assert.DoesNotContain(music, Engine.scene);
	}
	
	[Fact]
	public void HeldTouchTurnsTheLauncherAndFiresAMissileAndAWave () {
		MakeCamera();
		GameController controller = MakeController();
		Louncher launcher = MakeLauncher();
		Frames(1);
		Assert.Equal(1, launcher.amoBar.transform.localScale.x);
		Touch(400, 240, TouchPhase.Stationary);
		Assert.Equal(-90, launcher.transform.rotation.eulerAngles.z, 3);
		// The missile starts at the launcher's (0, -4) and the wave at the touched point, the
		// origin.
		GameObject missile = Find("missile(Clone)");
		Assert.Equal(-270, missile.transform.rotation.eulerAngles.z, 3);
		AssertAt(missile, 0, -4);
		AssertAt(Find("wave(Clone)"), 0, 0);
		Assert.Equal(0.5f, launcher.amoBar.transform.localScale.x);
		Assert.Equal(1, controller.firedF);
	}
	
	[Fact]
	public void MissileFliesAlongItsFacingAndRoatetTurnsToItsCourse () {
		GameObject missile = Make("missile");
		missile.transform.rotation.eulerAngles = new Vector3(0, 0, 90);
		missile.AddComponent<Rigidbody2D>();
		missile.AddComponent<Mover>();
		// Facing 90 degrees, fifty frames carry the missile from the origin to (0, 7).
		Frames(50);
		AssertAt(missile, 0, 7);
		GameObject turning = Make("turning");
		turning.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
		turning.AddComponent<Roatet>().wait = 0.1f;
		Frames(8);
		// Straight down, velocity (0, -3), reads as -90 degrees once wait has passed.
		Assert.Equal(-90, turning.transform.rotation.eulerAngles.z, 3);
	}
	
	[Fact]
	public void RocketContactDestroysBothLeavesADeathWaveAndDetachesTheTrail () {
		destroydbycontactF earth = MakeEarth();
		// Contact returns the tagged object it delivered, so the test can check that it is
		// destroyed too.
		GameObject rocket = Contact(earth.gameObject, "rocket");
		Frames(1);
		Assert.DoesNotContain(earth.gameObject, Engine.scene);
		Assert.DoesNotContain(rocket, Engine.scene);
		AssertAt(Find("deathWave(Clone)"), 2, 3);
		Assert.Null(earth.emit.transform.parent);
		Assert.Equal(0, earth.emit.maxEmission);
		Assert.True(earth.emit.GetComponent<ParticleAnimator>().autodestruct);
		// The death wave's lifeTime ends within these 50 frames.
		Frames(50);
		Assert.Null(Find("deathWave(Clone)"));
	}
	
	[Fact]
	public void BulletTimeFromXpSlowsTimeUntilPressedAgain () {
		MakeController();
		PlayerPrefs.SetInt("XP", 3000);
		PowerGui power = Make("power").AddComponent<PowerGui>();
		Frames(1);
		// 3000 XP is expected to grant 15 seconds, saved as a float under BULLET.
		Assert.Equal(15, PlayerPrefs.GetFloat("BULLET", 0));
		Click("Bullet Time 15");
		Frames(10);
		Assert.Equal(0.4f, Time.timeScale);
		// GUI.Pressed matches by prefix, so "Bullet Time" turns it off whatever number the label
		// now shows.
		Click("Bullet Time");
		Assert.Equal(1, Time.timeScale);
		// Ten slowed frames spent between 0.05 and 0.2 of the 15-second budget.
		Assert.InRange(power.bulletTime, 14.8f, 14.95f);
	}
	
	[Fact]
	public void ShakeJittersAndSettlesAndTheSunRisesInSteps () {
		Shake shake = Make("camera").AddComponent<Shake>();
		shake.transform.position = new Vector3(1, 2, -10);
		shake.shakeTime = 0.5f;
		shake.shakeDist = 0.3f;
		Frames(1);
		shake.shakeNow = true;
		Frames(1);
		Assert.NotEqual(new Vector3(1, 2, -10), shake.transform.position);
		Assert.InRange(shake.transform.position.x, 0.7f, 1.3f);
		Frames(30);
		Assert.Equal(new Vector3(1, 2, -10), shake.transform.position);
		// A second shake started inside the first must still settle back on the start.
		shake.shakeNow = true;
		Frames(10);
		shake.shakeNow = true;
		Frames(40);
		Assert.Equal(new Vector3(1, 2, -10), shake.transform.position);
		SunLightMover sun = Make("sun").AddComponent<SunLightMover>();
		sun.maxMovement = 0.5f;
		sun.moveSpeed = 1;
		sun.updateEvery = 0.5f;
		Frames(20);
		AssertAt(sun.gameObject, 0, 0.2f);
		Frames(200);
		AssertAt(sun.gameObject, 0, 0.6f);
	}
	
	[Fact]
	public void SummaryShowsTheLastMissionAndRestartsOrContinues () {
		GameObject music = Make("music", "MusicPlayer");
		PlayerPrefs.SetString("LASTPLAYED_NAME", "Level01");
		PlayerPrefs.SetInt("Level01_SCORE", 120);
		PlayerPrefs.SetInt("Level01_SCORE_BEST", 300);
		PlayerPrefs.SetInt("Level01_ACCOMPLISHED", 1);
		PlayerPrefs.SetInt("XP", 2000);
		MakeSummary();
		Frames(1);
		Assert.Contains("Mission Accomplished!", GUI.texts);
		// The score box is one text with newlines; Print splits it, but GUI.texts keeps it whole.
		Assert.Contains("Misson Score: 120\nBest Score: 300\nYour XP: 2000", GUI.texts);
		// An accomplished mission shows no ad; RuleTests expects one for a failed mission.
		Assert.Equal(0, AdBuddizBinding.adsShown);
		Click("Continue");
		Assert.Equal("LevelSLCT", Application.levelAsked);
		// Cleared so that Escape's own request, the same level, is seen.
		Application.levelAsked = null;
		Escape();
		Assert.Equal("LevelSLCT", Application.levelAsked);
		Click("Restart");
		Assert.Equal("Level01", Application.levelAsked);
		Assert.DoesNotContain(music, Engine.scene);
	}
	
	[Fact]
	public void ResultsShowLevelOneScoresRestartSceneTwoOrOops () {
		PlayerPrefs.SetInt("LASTPLAYED", 3);
		// The results read upper-case LEVEL01 keys, unlike the Level01 keys of the brief and
		// summary.
		PlayerPrefs.SetInt("LEVEL01_SCORE", 50);
		PlayerPrefs.SetInt("LEVEL01_SCORE_BEST", 80);
		MenuController results = Make("results").AddComponent<MenuController>();
		results.score = Make("score").AddComponent<GUIText>();
		results.restartBtn = Make("restart").AddComponent<GUITexture>();
		results.restartBtn.pixelInset = new Rect(0, 0, 100, 50);
		Frames(1);
		Assert.Equal("Level 1 Score: 50, Best score: 80", results.score.text);
		// (50, 25) is inside the 100 by 50 inset at the origin, so the touch hits the restart
		// button.
		Touch(50, 25, TouchPhase.Stationary);
		Assert.Equal("2", Application.levelAsked);
		PlayerPrefs.SetInt("LASTPLAYED", 0);
		MenuController oops = Make("results").AddComponent<MenuController>();
		oops.score = Make("score").AddComponent<GUIText>();
		Frames(1);
		Assert.Equal("Oops, something went horibly wrong!", oops.score.text);
	}
}
