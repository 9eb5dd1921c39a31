/*
 * Once started, clones the asteroid prefab at its own position after 0.5 to 2 seconds, then keeps
 * rescheduling itself every 1 to 4 seconds divided by level.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour {
	public GameObject asteroid;
	int level;
	public Spawner() {
		level = 1;
	}
	public virtual void Start() {
		Invoke("Spawn", Random.Range(0.5f, 2f));
	}
	
	public virtual void SetSpawnerLevel(int newlevel) {
		level = newlevel;
	}
	
	public virtual void Spawn() {
		Instantiate(asteroid, transform.position, Quaternion.identity);
		Invoke("Spawn", Random.Range(1f, 4f) / level);
	}
}
