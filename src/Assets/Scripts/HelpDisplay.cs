/*
 * On first launch, shows a help sprite with the game paused. The first touch resumes time and
 * stores the FIRSTBOOT flag, so later launches skip the help.
 */
using UnityEngine;

[System.Serializable]
public class HelpDisplay : MonoBehaviour {
	public GUISkin guiskin;
	public HelpDisplay() {
	}
	public virtual void Start() {
		SpriteRenderer spriteRenderer = ((SpriteRenderer)(GetComponent(typeof(SpriteRenderer))));
		string FIRSTBOOT = PlayerPrefs.GetString("FIRSTBOOT", "TRUE");
		if (FIRSTBOOT == "TRUE") {
			Time.timeScale = 0;
			spriteRenderer.enabled = true;
		}
	}
	public virtual void Update() {
		// Re-reading the stored flag each frame stops later touches from acting once it is set to
		// FALSE.
		if (PlayerPrefs.GetString("FIRSTBOOT", "TRUE") == "TRUE") {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					Time.timeScale = 1;
					((SpriteRenderer)(GetComponent(typeof(SpriteRenderer)))).enabled = false;
					PlayerPrefs.SetString("FIRSTBOOT", "FALSE");
				}
			}
		}
	}
	public virtual void Main() {
	}
}
