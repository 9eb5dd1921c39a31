/*
 * Sizes two one-unit-wide wall colliders to sit just outside the left and right screen edges, with
 * their height taken from the world y at twice the screen height. The 0.5 offsets put each wall's
 * inner face on the screen edge.
 */
using UnityEngine;

[System.Serializable]
public class Setup : MonoBehaviour {
	public Camera mainCam;
	public BoxCollider2D leftWall;
	public BoxCollider2D rightWall;
	public Setup() {
	}
	public virtual void Start() {
		float camWorldwidthMin = mainCam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		float camWorldheight = mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height * 2f, 0)).y;
		leftWall.size = new Vector2(1f, camWorldheight);
		leftWall.center = new Vector2(camWorldwidthMin - 0.5f, 0);
		float camWorldwidthMax = mainCam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		rightWall.size = new Vector2(1f, camWorldheight);
		rightWall.center = new Vector2(camWorldwidthMax + 0.5f, 0);
	}
}
