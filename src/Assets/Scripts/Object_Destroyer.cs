/*
 * Destroys any object whose collider enters this object's trigger, with no tag check.
 */
using UnityEngine;

[System.Serializable]
public class Object_Destroyer : MonoBehaviour {
	public Object_Destroyer() {
	}
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnTriggerEnter2D(Collider2D hitinfo) {
		Destroy(hitinfo.gameObject, 0);
	}
}
