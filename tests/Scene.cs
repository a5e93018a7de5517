using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene at time 0 with nothing saved, and runs frames of 0.02 s.
public class Scene {
	
	public Scene () {
		Engine.Reset();
		AdBuddizBinding.publisherKey = null;
		AdBuddizBinding.adsCached = false;
		AdBuddizBinding.adsShown = 0;
	}
	
	protected static GameObject Make (string name, string tag = "Untagged") {
		GameObject made = new GameObject(name);
		made.tag = tag;
		return made;
	}
	
	protected static GameObject Find (string name) {
		return Engine.scene.FirstOrDefault(g => g.name == name);
	}
	
	protected static void Frames (int count) {
		for (int i = 0; i < count; i++) Engine.Frame(0.02f);
	}
	
	protected static void Touch (float x, float y, TouchPhase phase, float dy = 0) {
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, deltaPosition = new Vector2(0, dy) } };
		Frames(1);
	}
	
	protected static void Click (string text) {
		GUI.click = text;
		Frames(1);
	}
	
	protected static void Escape () {
		Input.key = KeyCode.Escape;
		Frames(1);
	}
	
	// A trigger contact on target from a new object with the given tag.
	protected static GameObject Contact (GameObject target, string tag) {
		GameObject other = Make("other", tag);
		target.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
		return other;
	}
	
	protected static void AssertAt (GameObject g, float x, float y) {
		Assert.Equal(x, g.transform.position.x, 3);
		Assert.Equal(y, g.transform.position.y, 3);
	}
	
	// A camera at z -10 over the 800 x 480 screen, 5 units from its centre to its top: the
	// screen's centre is the world's origin and 48 pixels make a unit.
	protected static void MakeCamera () {
		GameObject camera = Make("camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
	}
	
	protected static GameController MakeController () {
		return Make("controller", "GameController").AddComponent<GameController>();
	}
	
	// At (0, -4), the screen's point (400, 48).
	protected static Louncher MakeLauncher () {
		Louncher launcher = Make("launcher").AddComponent<Louncher>();
		launcher.transform.position = new Vector3(0, -4, 0);
		launcher.wave = Engine.Prefab("wave");
		launcher.missile = Engine.Prefab("missile");
		launcher.amoBar = Make("bar");
		launcher.fireRate = 0.5f;
		launcher.amo = 2;
		launcher.reloadRate = 10;
		return launcher;
	}
	
	protected static LevelSLCT MakeSelect () {
		LevelSLCT select = Make("select").AddComponent<LevelSLCT>();
		select.bleep = Engine.Prefab("bleep");
		return select;
	}
	
	protected static LevelSum MakeSummary () {
		LevelSum summary = Make("summary").AddComponent<LevelSum>();
		summary.bleep = Engine.Prefab("bleep");
		return summary;
	}
	
	// At (2, 3), with a trail of 5 and a death wave that lasts 0.5 s.
	protected static destroydbycontactF MakeEarth () {
		destroydbycontactF earth = Make("earth").AddComponent<destroydbycontactF>();
		earth.transform.position = new Vector3(2, 3, 0);
		GameObject trail = Make("trail");
		trail.transform.parent = earth.transform;
		earth.emit = trail.AddComponent<ParticleEmitter>();
		earth.emit.maxEmission = 5;
		trail.AddComponent<ParticleAnimator>();
		earth.deathWave = Engine.Prefab("deathWave");
		earth.deathWave.AddComponent<dselfDistruct>().lifeTime = 0.5f;
		return earth;
	}
}
