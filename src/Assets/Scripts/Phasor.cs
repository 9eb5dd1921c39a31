/*
 * Moves a fired shot straight up at its own speed plus the vertical speed of the Player-tagged
 * rocket, which must exist at spawn. The shot removes itself when it hits an asteroid.
 */
using UnityEngine;

[System.Serializable]
public class Phasor : MonoBehaviour {
	public int velocity;
	float finalvelocity;
	GameObject Rocket;
	public Phasor() {
	}
	public virtual void Start() {
		Rocket = GameObject.FindGameObjectWithTag("Player");
		Vector2 fixedTemp0 = rigidbody2D.velocity;
		fixedTemp0.y = velocity + Rocket.rigidbody2D.velocity.y;
		rigidbody2D.velocity = fixedTemp0;
		Vector2 fixedTemp1 = rigidbody2D.velocity;
		fixedTemp1.x = 0;
		rigidbody2D.velocity = fixedTemp1;
	}
	
	public virtual void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Asteroid") {
			Destroy(gameObject);
		}
	}
	
	public virtual void Update() {
		// Clears any sideways velocity added by collisions, which keeps the shot on a vertical
		// line.
		if (rigidbody2D.velocity.x != 0) {
			Vector2 fixedTemp0 = rigidbody2D.velocity;
			fixedTemp0.x = 0;
			rigidbody2D.velocity = fixedTemp0;
		}
	}
}
