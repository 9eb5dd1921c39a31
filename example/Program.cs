// The start: does Unity's part, building scene Main and playing it from standard input.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Load();
		string line;
		// Each input line is one command, and the loop ends at end of input or once
		// Application.quit is set.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			var w = line.Split(' ');
			// Tilt stays in effect for later frames, since Frame clears only touches and keys.
			if (w[0] == "tilt") Input.acceleration.x = float.Parse(w[1]);
			if (w[0] == "tap") Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])) });
			if (w[0] == "esc") Input.keys.Add(KeyCode.Escape);
			// Frames to run: "wait s" runs s times 60, e.g. "wait 1.5" gives 90; "tap" runs 2, and
			// only the first of them sees the touch because Frame clears touches; anything else
			// runs 1.
			for (int i = w[0] == "wait" ? (int)(float.Parse(w[1]) * 60) : w[0] == "tap" ? 2 : 1; i > 0 && !Application.quit; i--) Application.Frame();
			Console.WriteLine(string.Join(" | ", GUI.drawn));
		}
	}

	/// <summary>
	/// LoadLevel only records the name, so the scene is built at the start of the next Frame, after
	/// old objects and timers are cleared; tests call this again to restart.
	/// </summary>
	public static void Load() {
		Application.scenes["Main"] = Scene;
		Application.LoadLevel("Main");
	}

	/// <summary>
	/// Prefab objects stay out of the scene list, so they never get Start or Update and no search
	/// finds them. Position is set before parent, and the parent setter keeps world position, so
	/// PhasorSpawnPoint at y -2.2 under the rocket at -3 ends with local y 0.8.
	/// </summary>
	static GameObject New(string name, float x, float y, string tag = "", Transform parent = null, bool prefab = false) {
		var o = new GameObject(name, prefab) { tag = tag };
		o.transform.position = new Vector2(x, y);
		o.transform.parent = parent;
		return o;
	}

	static void Scene() {
		var large = New("LargeExplosion", 0, 0, prefab: true);
		var asteroid = New("Asteroid", 0, 0, "Asteroid", prefab: true);
		asteroid.AddComponent<Rigidbody2D>();
		asteroid.AddComponent<BoxCollider2D>();
		asteroid.AddComponent<SpriteRenderer>();
		asteroid.AddComponent<AudioSource>();
		var asteroids = asteroid.AddComponent<Asteroids>();
		asteroids.smallexplosion = New("SmallExplosion", 0, 0, prefab: true);
		asteroids.scoregui = New("ScorePopup", 0, 0, prefab: true);
		// Debris is a child of the asteroid prefab, so each Instantiate clones it along with the
		// asteroid.
		New("Debris", 0, 0, "", asteroid.transform, true).AddComponent<ParticleSystem>();
		var phasor = New("Phasor", 0, 0, "Bullet", prefab: true);
		phasor.AddComponent<Rigidbody2D>();
		phasor.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.5f);
		phasor.AddComponent<Phasor>().velocity = 10;

		var gc = New("GameController", 0, 0, "Controller");
		var controller = gc.AddComponent<GameController>();
		gc.AddComponent<AudioSource>();
		controller.guiskin = new GUISkin();
		(controller.gpgsocial = New("GPGSocial", 0, 0)).AddComponent<GPGSocial>();
		var help = New("Help", 0, 0);
		help.AddComponent<SpriteRenderer>().enabled = false;
		help.AddComponent<HelpDisplay>();
		New("RevShow", 0, 0).AddComponent<RevAdsImpl>();
		var red = New("HitRed", 0, 0).AddComponent<Animator>().gameObject;

		var cam = New("Main Camera", 0, 0);
		var rocket = New("Rocket", 0, -3, "Player");
		New("PhasorSpawnPoint", 0, -2.2f, "", rocket.transform);
		rocket.AddComponent<Rigidbody2D>();
		rocket.AddComponent<BoxCollider2D>();
		rocket.AddComponent<AudioSource>();
		var rocketjs = rocket.AddComponent<Rocketjs>();
		rocketjs.Phasor = phasor;
		rocketjs.hitREDgui = red;
		rocketjs.explosion = large;
		rocketjs.camerascript = cam;
		rocketjs.gamecontroller = gc;
		rocketjs.size = new Vector2(100, 12);

		cam.AddComponent<camerafollowplayer>().player = rocket.transform;
		var setup = cam.AddComponent<Setup>();
		setup.mainCam = cam.AddComponent<Camera>();
		setup.leftWall = New("LeftWall", 0, 0, "", cam.transform).AddComponent<BoxCollider2D>();
		setup.rightWall = New("RightWall", 0, 0, "", cam.transform).AddComponent<BoxCollider2D>();
		// A box 20 wide and 1 high, as the default 1 by 1 size is scaled; being a trigger, it
		// raises OnTriggerEnter2D rather than collision events.
		var bottom = New("Destroyer", 0, -7, "", cam.transform);
		bottom.AddComponent<BoxCollider2D>().isTrigger = true;
		bottom.transform.localScale = new Vector3(20, 1, 1);
		bottom.AddComponent<Object_Destroyer>();
		// Three spawners at x -2, 0 and 2, all cloning the same asteroid prefab.
		for (int i = -1; i <= 1; i++) New("Spawner", 2 * i, 6, "Spawner", cam.transform).AddComponent<Spawner>().asteroid = asteroid;
	}
}
