/*
 * Controls the player rocket. Tilt sets its sideways speed each physics step, while a small upward
 * force and a floor of InitialSpeed keep it climbing. Touches fire shots that cost energy,
 * asteroid hits cost health, and both regenerate on timers. When health reaches zero, the rocket
 * stops the camera, runs a slowed explosion and sends DeadScreen to the game controller before
 * destroying itself. FixedUpdate also turns health and energy into the 0 to 1 fractions that OnGUI
 * uses to draw two clipped bars.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Rocketjs : MonoBehaviour {
	public GameObject Phasor;
	public int horizontalspeed;
	public int InitialSpeed;
	public float ConstantAcceleration;
	public int asteroiddamage;
	public GameObject hitREDgui;
	public GameObject explosion;
	public GameObject camerascript;
	public GameObject gamecontroller;
	// Vars
	public float AccelerometerUpdateInterval;
	public float LowPassKernelWidthInSeconds;
	float LowPassFilterFactor;
	Vector3 lowPassValue;
	Vector2 dir;
	public GUISkin guiskin;
	int health;
	int energy;
	bool healdelay;
	bool energydelay;
	bool exploding;
	
	public GUIStyle progress_empty;
	public GUIStyle progress_full;
	float barDisplay;
	float barEnergy;
	public Texture2D emptyTex;
	public Texture2D fullTex;
	public Texture2D fullTex_energy;
	public Vector2 size;
	Vector2 pos;
	public Rocketjs() {
		horizontalspeed = 1000;
		InitialSpeed = 6;
		ConstantAcceleration = 0.1f;
		asteroiddamage = 10;
		AccelerometerUpdateInterval = 1.0f / 60.0f;
		LowPassKernelWidthInSeconds = 1.0f;
		// With the defaults this equals 1/60, the share of the gap to the newest reading that
		// LowPassFilterAccelerometer closes on each call.
		LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
		lowPassValue = Vector3.zero;
		dir = Vector2.zero;
		health = 100;
		energy = 100;
		healdelay = true;
		energydelay = true;
		barDisplay = 1;
		barEnergy = 1;
		pos = new Vector2(Screen.width * 0.05f, Screen.height * 0.01f);
	}
	public virtual void Start() {
		Vector2 fixedTemp0 = rigidbody2D.velocity;
		fixedTemp0.y = InitialSpeed;
		rigidbody2D.velocity = fixedTemp0;
		lowPassValue = Input.acceleration;
		
	}
	public virtual void FixedUpdate() {
		// Tilt maps linearly to speed; for example, an x reading of 0.2 with horizontalspeed 1000
		// gives 200.
		dir.x = Input.acceleration.x * horizontalspeed;
		Vector2 fixedTempX = rigidbody2D.velocity;
		fixedTempX.x = dir.x;
		rigidbody2D.velocity = fixedTempX;
		rigidbody2D.AddForce(new Vector2(0, ConstantAcceleration));
		if (rigidbody2D.velocity.y < InitialSpeed) {
			Vector2 fixedTemp0 = rigidbody2D.velocity;
			fixedTemp0.y = InitialSpeed;
			rigidbody2D.velocity = fixedTemp0;
		}
		// The delay flag and Invoke limit regeneration to one health point per second and one
		// energy point per 0.1 seconds.
		if (health < 100 && healdelay) {
			health = (health + 1);
			healdelay = false;
			Invoke("resethealthdelay", 1);
		}
		if (energy < 100 && energydelay) {
			energy = (energy + 1);
			energydelay = false;
			Invoke("resetenergydelay", 0.1f);
		}
		// The exploding flag stops the coroutine from starting again on later steps while health
		// stays at or below zero.
		if (health <= 0 && !exploding) {
			exploding = true;
			camerascript.SendMessage("stoptracking");
			StartCoroutine(explode());
		}
		float modhealth = health;
		float modenergy = energy;
		// These use float division, so 73 health gives 0.73 rather than the integer 0.
		barDisplay = modhealth / 100;
		barEnergy = modenergy / 100;
	}
	
	public virtual void Update() {
		for (int i = 0; i < Input.touchCount; i++) {
			// A shot only needs energy above zero, so firing at 5 energy leaves -5.
			if (Input.GetTouch(i).phase == TouchPhase.Began && energy > 0) {
				audio.Play();
				Instantiate(Phasor, transform.FindChild("PhasorSpawnPoint").position, Quaternion.identity);
				energy = (energy - 10);
			}
		}
	}
	
	public virtual void resethealthdelay() {
		healdelay = true;
	}
	
	public virtual void resetenergydelay() {
		energydelay = true;
	}
	
	public virtual IEnumerator explode() {
		// The wait runs in scaled time, and then game speed is halved for the explosion;
		// GameController.Start restores normal speed on replay.
		yield return new WaitForSeconds(0.4f);
		Time.timeScale = 0.5f;
		Instantiate(explosion, transform.position, Quaternion.identity);
		gamecontroller.SendMessage("DeadScreen");
		Destroy(gameObject, 0);
	}
	
	public virtual Vector2 LowPassFilterAccelerometer() {
		float newx;
		newx = Mathf.Lerp(lowPassValue.x, Input.acceleration.x, LowPassFilterFactor);
		lowPassValue = new Vector2(newx, 0);
		return lowPassValue;
	}
	
	public virtual void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Asteroid") {
			health = (health - asteroiddamage);
			((Animator)(hitREDgui.GetComponent(typeof(Animator)))).SetTrigger("Hit");
		}
	}
	
	public virtual void OnGUI() {
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y), emptyTex, progress_empty);
		GUI.BeginGroup(new Rect(0, 0, size.x * barDisplay, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), fullTex, progress_full);
		GUI.EndGroup();
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(pos.x, pos.y + size.y + 2, size.x, size.y), emptyTex, progress_empty);
		GUI.BeginGroup(new Rect(0, 0, size.x * barEnergy, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), fullTex_energy, progress_full);
		GUI.EndGroup();
		GUI.EndGroup();
	}
}
