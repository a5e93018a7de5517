/*
 * Checks the limits the jobs depend on, building small scenes the way the job tests do: locked
 * missions, refused shots and reloading, freez, the bullet-time threshold, cap and budget, a
 * failed summary and a contact the earth ignores.
 */
using UnityEngine;
using Xunit;

// The rules, branches and refusals that the jobs rest on.
public class RuleTests : Scene {
	
	[Fact]
	public void LockedMissionsShowTheNoticeForTwoSecondsUntilTheOneBeforeIsDone () {
		MakeSelect();
		Frames(1);
		Assert.Contains("[Grid 1] [Grid 2] [Grid 3] [Grid 4]", GUI.texts);
		// Mission n stays locked until Level0(n-1)_ACCOMPLISHED_EVER is set, and the notice names
		// mission n-1; it is expected after 95 frames and gone by 105.
		for (int n = 2; n <= 4; n++) {
			string notice = "You need to complete mission " + (n - 1) + " first";
			Click("Grid " + n);
			Assert.Null(Application.levelAsked);
			Frames(95);
			Assert.Contains(notice, GUI.texts);
			Frames(10);
			Assert.DoesNotContain(notice, GUI.texts);
			PlayerPrefs.SetInt("Level0" + (n - 1) + "_ACCOMPLISHED_EVER", 1);
			Click("Grid " + n);
			Assert.Equal("LevelBrif0" + n, Application.levelAsked);
			// Cleared so the next refusal can be seen as null.
			Application.levelAsked = null;
		}
	}
	
	[Fact]
	public void LauncherRefusesShotsBelowItOnTheTopButtonsAndWithoutAmmoThenReloads () {
		MakeCamera();
		GameController controller = MakeController();
		Louncher launcher = MakeLauncher();
		launcher.amo = 1;
		launcher.fireRate = 0;
		launcher.reloadRate = 1;
		Frames(1);
		// At 48 pixels a unit, y 20 is 4.58 below centre, under the launcher's y of -4, and y 470
		// sits on the top buttons.
		Touch(400, 20, TouchPhase.Stationary);
		Touch(400, 470, TouchPhase.Stationary);
		Assert.Equal(0, controller.firedF);
		Assert.Null(Find("missile(Clone)"));
		// Twenty-five centre touches with fireRate 0 spend the single round; ten more fire
		// nothing.
		for (int i = 0; i < 25; i++) Touch(400, 240, TouchPhase.Stationary);
		int fired = controller.firedF;
		Assert.Equal(0, launcher.amoBar.transform.localScale.x);
		for (int i = 0; i < 10; i++) Touch(400, 240, TouchPhase.Stationary);
		Assert.Equal(fired, controller.firedF);
		// reloadRate 1 refills the bar within 50 frames.
		Frames(50);
		Assert.Equal(1, launcher.amoBar.transform.localScale.x);
	}
	
	[Fact]
	public void FreezStopsTheLauncherAndBulletTime () {
		MakeCamera();
		GameController controller = MakeController();
		controller.freez = true;
		Louncher launcher = MakeLauncher();
		PlayerPrefs.SetFloat("BULLET", 5);
		Make("power").AddComponent<PowerGui>();
		Frames(1);
		Touch(400, 240, TouchPhase.Stationary);
		Assert.Equal(0, launcher.transform.rotation.eulerAngles.z);
		Assert.Equal(0, controller.firedF);
		// The label shows the saved 5, yet freez keeps time at normal speed.
		Click("Bullet Time 5");
		Frames(5);
		Assert.Equal(1, Time.timeScale);
	}
	
	[Fact]
	public void BulletTimeNeedsOver1500XpAndIsCappedAt25 () {
		MakeController();
		PlayerPrefs.SetInt("XP", 1500);
		Make("power").AddComponent<PowerGui>();
		Frames(1);
		// Exactly 1500 is not over the threshold.
		Assert.DoesNotContain(GUI.texts, t => t.StartsWith("[Bullet Time"));
		PlayerPrefs.SetInt("XP", 6000);
		Make("power").AddComponent<PowerGui>();
		Frames(1);
		Assert.Contains("[Bullet Time 25]", GUI.texts);
	}
	
	[Fact]
	public void BulletTimeEndsWhenTheSavedBudgetIsSpent () {
		MakeController();
		// Stored with SetFloat, as GetFloat ignores ints.
		PlayerPrefs.SetFloat("BULLET", 1);
		PowerGui power = Make("power").AddComponent<PowerGui>();
		Frames(1);
		Click("Bullet Time 1");
		Frames(50);
		Assert.Equal(0.4f, Time.timeScale);
		Frames(100);
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(power.bulletTime, -0.01f, 0.01f);
	}
	
	[Fact]
	public void FailedSummaryShowsAnAdAndBringsBackAMissingMusicPlayer () {
		PlayerPrefs.SetString("LASTPLAYED_NAME", "Level02");
		LevelSum summary = MakeSummary();
		summary.musicPlayer = Engine.Prefab("music");
		summary.musicPlayer.tag = "MusicPlayer";
		Frames(1);
		// With no Level02_ACCOMPLISHED set, the summary reports failure.
		Assert.Contains("Mission Faild.", GUI.texts);
		Assert.Equal(1, AdBuddizBinding.adsShown);
		// musicPlayer is repointed from the prefab to the copy now in the scene.
		Assert.Same(Find("music(Clone)"), summary.musicPlayer);
	}
	
	[Fact]
	public void ContactFromAnotherTagLeavesTheEarthAlone () {
		destroydbycontactF earth = MakeEarth();
		GameObject shield = Contact(earth.gameObject, "shield");
		Frames(1);
		Assert.Contains(earth.gameObject, Engine.scene);
		Assert.Contains(shield, Engine.scene);
		Assert.Null(Find("deathWave(Clone)"));
		// maxEmission keeps the 5 the earth started with.
		Assert.Equal(5, earth.emit.maxEmission);
	}
}
