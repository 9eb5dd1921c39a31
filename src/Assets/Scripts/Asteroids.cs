/*
 * Drives one asteroid: on spawn it gets a random spin, drift and size, and when the player or a
 * bullet touches it, it hides its sprite, emits debris, spawns an explosion and removes itself
 * after two seconds. Bullet hits also pop a score label and ask the Controller-tagged object to
 * add 10 points.
 */
using UnityEngine;

[System.Serializable]
public class Asteroids : MonoBehaviour {
	public GameObject smallexplosion;
	public GameObject largeexplosion;
	public GameObject scoregui;
	public Asteroids() {
	}
	public virtual void Start() {
		collider2D.isTrigger = false;
		// The integer Random.Range excludes its upper bound, so spin is -60 to 59 degrees per
		// second and each velocity component below is -2, -1, 0 or 1.
		rigidbody2D.angularVelocity = Random.Range(-60, 60);
		
		float size;
		Vector2 fixedTemp0 = rigidbody2D.velocity;
		fixedTemp0.x = Random.Range(-2, 2);
		rigidbody2D.velocity = fixedTemp0;
		Vector2 fixedTemp1 = rigidbody2D.velocity;
		fixedTemp1.y = Random.Range(-2, 2);
		rigidbody2D.velocity = fixedTemp1;
		size = Random.Range(1f, 0.6f);
		transform.localScale = new Vector3(size, size, 0);
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player" | coll.gameObject.tag == "Bullet") {
			GameObject explosion;
			audio.Play();
			((SpriteRenderer)(gameObject.GetComponent(typeof(SpriteRenderer)))).enabled = false;
			ParticleSystem psystem = ((ParticleSystem)(GetComponentInChildren(typeof(ParticleSystem))));
			psystem.Emit(Random.Range(3, 5));
			// Turning the collider into a trigger stops further collision callbacks while the
			// hidden asteroid lingers for its two seconds.
			collider2D.isTrigger = true;
			rigidbody2D.angularVelocity = 0;
			Destroy(gameObject, 2);
			explosion = ((GameObject)(Instantiate(smallexplosion, transform.position, Quaternion.identity)));
			Destroy(explosion, 2);
		}
		if (coll.gameObject.tag == "Bullet") {
			GameObject scoreguiins = ((GameObject)(Instantiate(scoregui, new Vector2(transform.position.x, transform.position.y + 1), Quaternion.identity)));
			Destroy(scoreguiins, 1);
			GameObject.FindGameObjectWithTag("Controller").SendMessage("add10score");
		}
	}
}
