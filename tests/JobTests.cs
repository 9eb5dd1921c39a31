/*
 * Xunit tests that play the example scene frame by frame and check the GUI text drawn in the last
 * frame, component state and captured console output. The constructor gives each test a fresh
 * temporary PlayerPrefs file with first boot marked done, zero tilt, and a new scene that has
 * already played one frame, so its Start methods have run. Helpers tap at screen x 240 and keep
 * dropping asteroids onto the rocket until it is gone.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests {
	StringWriter log = new StringWriter();
	static GameObject Rocket => GameObject.FindGameObjectWithTag("Player");
	static T Part<T>(string name) => (T)(object)GameObject.Find(name).GetComponent(typeof(T));
	/// <summary>
	/// Reads the i-th text drawn in the last frame as a number, throwing if it is not one.
	/// </summary>
	static int Number(int i) => int.Parse(GUI.drawn[i]);
	static void Play(int frames) {
		while (frames-- > 0) Application.Frame();
	}
	static void Tap(float y) {
		Input.touches.Add(new Touch { position = new Vector2(240, y) });
		Play(1);
	}
	static GameObject Asteroid(Vector3 at) => (GameObject)Object.Instantiate(Part<Spawner>("Spawner").asteroid, at, Quaternion.identity);
	/// <summary>
	/// Each round drops an asteroid on the rocket and plays 6 frames; 60 more frames then pass
	/// before the caller reads the GUI.
	/// </summary>
	static void Die() {
		while (Rocket != null) {
			Asteroid(Rocket.transform.position);
			Play(6);
		}
		Play(60);
	}

	public JobTests() {
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.SetString("FIRSTBOOT", "FALSE");
		Input.acceleration = Vector3.zero;
		System.Console.SetOut(log);
		Program.Load();
		Play(1);
	}

	[Fact]
	public void ScoreCountsUpTenASecond() {
		Play(120);
		// 120 frames at 60 a second are two seconds, so 20 is expected, with one either way
		// allowed.
		Assert.InRange(Number(0), 19, 21);
	}

	[Fact]
	public void FirstBootIsPausedWithHelpUntilATapLaterBootsAreNot() {
		PlayerPrefs.SetString("FIRSTBOOT", "TRUE");
		Program.Load();
		Play(60);
		Assert.True(Part<SpriteRenderer>("Help").enabled);
		Assert.Equal(0, Number(0));
		Tap(400);
		Program.Load();
		Play(60);
		Assert.InRange(Number(0), 9, 11);
	}

	[Fact]
	public void RocketClimbsSteersAndTheCameraFollows() {
		Input.acceleration.x = 0.002f;
		Play(60);
		Assert.Equal(2, Rocket.rigidbody2D.velocity.x, 3);
		Assert.True(Rocket.transform.position.y >= 3);
		Assert.Equal(3, Part<Transform>("Main Camera").position.y - Rocket.transform.position.y, 3);
	}

	[Fact]
	public void TapFiresAPhasorForTenEnergyUntilNoneIsLeft() {
		Tap(400);
		Play(1);
		Assert.True(GameObject.FindGameObjectWithTag("Bullet").rigidbody2D.velocity.y > Rocket.rigidbody2D.velocity.y);
		Play(60);
		for (int i = 0; i < 15; i++) Tap(400);
		Assert.Equal(12, Part<AudioSource>("Rocket").plays);
	}

	[Fact]
	public void SpawnersBringAsteroids() {
		int seen = 0;
		for (int i = 0; i < 150; i++, Play(1)) seen += GameObject.FindGameObjectsWithTag("Asteroid").Length;
		Assert.NotEqual(0, seen);
	}

	[Fact]
	public void ShotAsteroidExplodesAndScoresTen() {
		var asteroid = Asteroid(Rocket.transform.position + new Vector3(0, 3, 0));
		Tap(400);
		Play(30);
		// The constructor, the tap and this call make 32 frames, about 0.53 seconds or 5 points,
		// and the ten for the shot brings that to 15 or 16.
		Assert.InRange(Number(0), 15, 16);
		Assert.False(((SpriteRenderer)asteroid.GetComponent(typeof(SpriteRenderer))).enabled);
	}

	[Fact]
	public void HitCostsTenHealthThatComesBackOneASecond() {
		Asteroid(Rocket.transform.position);
		Play(6);
		Assert.Equal("Hit", Part<Animator>("HitRed").trigger);
		Assert.Equal("bar 91", GUI.drawn[1]);
		// 60 frames is one second of regained health, which widens the bar by one.
		Play(60);
		Assert.Equal("bar 92", GUI.drawn[1]);
	}

	[Fact]
	public void DeathShowsTheScoreReportedOnceAndTheBest() {
		Die();
		var score = GUI.drawn[1];
		Assert.Equal(new[] { "Score is", score, "Best", score, "[Replay]" }, GUI.drawn);
		// Splitting the log on the report text yields one extra piece per report, so Single
		// demands exactly one.
		Assert.Single(log.ToString().Split("Reported " + score + " ")[1..]);
	}

	[Fact]
	public void ReplayStartsAgainWithBestKept() {
		Play(180);
		Die();
		var best = GUI.drawn[3];
		Tap(300);
		Play(1);
		Die();
		Assert.NotEqual(best, GUI.drawn[1]);
		Assert.Equal(best, GUI.drawn[3]);
	}

	[Fact]
	public void EscapeQuits() {
		Input.keys.Add(KeyCode.Escape);
		Play(1);
		Assert.True(Application.quit);
	}

	[Fact]
	public void WallsStandAtTheScreenEdges() {
		Assert.Equal(-3.5f, Part<BoxCollider2D>("LeftWall").center.x);
	}

	[Fact]
	public void WhatFallsBelowTheScreenIsDestroyed() {
		var asteroid = Asteroid(Part<Transform>("Destroyer").position);
		Play(2);
		Assert.DoesNotContain(asteroid, GameObject.scene);
	}

	[Fact]
	public void AnAdIsShownAtStart() {
		Assert.Contains("Ad displayed", log.ToString());
	}
}
