/*
 * Keeps the camera at the vertical offset from the player that was measured at Start, following
 * only y. It stops when stoptracking is sent as the rocket starts exploding, which freezes the
 * camera in place.
 */
using UnityEngine;

[System.Serializable]
public class camerafollowplayer : MonoBehaviour {
	public Transform player;
	public float deltaY;
	bool istracking;
	public camerafollowplayer() {
		istracking = true;
	}
	public virtual void Start() {
		deltaY = (player.position.y - transform.position.y);
	}
	
	public virtual void Update() {
		if (istracking) {
			trackposition();
		}
	}
	
	public virtual void trackposition() {
		Vector3 fixedTemp0 = transform.position;
		fixedTemp0.y = player.position.y - deltaY;
		transform.position = fixedTemp0;
	}
	
	public virtual void stoptracking() {
		istracking = false;
	}
}
