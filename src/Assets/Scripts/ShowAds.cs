/*
 * An attached behaviour whose Start and Update are empty, so it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class ShowAds : MonoBehaviour {
	public ShowAds() {
	}
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
}
