/*
 * Keeps the run's score, difficulty and end screen. Score grows ten points per second plus bonuses
 * sent by SendMessage, and a self-rescheduling call pushes a rising level to every spawner every
 * three seconds. DeadScreen, sent when the rocket dies, freezes the displayed score, reports it
 * and saves a new best in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour {
	public GUISkin guiskin;
	float Score_Multiplier;
	public GameObject gpgsocial;
	float timelapse;
	int spawnerLevel;
	GameObject[] spawners;
	float score;
	int highscore;
	bool isdead;
	int finalscore;
	public GameController() {
		Score_Multiplier = 10f;
	}
	public virtual void Start() {
		// Time scale is reset here because the death sequence and the first-run help change
		// Time.timeScale, and that value carries over when the scene is reloaded.
		Time.timeScale = 1;
		timelapse = 0;
		spawners = GameObject.FindGameObjectsWithTag("Spawner");
		highscore = PlayerPrefs.GetInt("SCORE", 0);
		Invoke("pushUpdateLevel", 3);
	}
	
	public virtual void Update() {
		timelapse = (timelapse + Time.deltaTime);
		score = (score + (Time.deltaTime * Score_Multiplier));
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	public virtual void pushUpdateLevel() {
		// The level rises one step every ten seconds of play; for example, timelapse 25 gives 1 +
		// 2.5, which is truncated to 3.
		spawnerLevel = (int)(1 + (timelapse / 10));
		foreach (GameObject spawner in spawners) {
			spawner.SendMessage("SetSpawnerLevel", spawnerLevel);
		}
		Invoke("pushUpdateLevel", 3);
	}
	
	public virtual void OnGUI() {
		GUI.skin = guiskin;
		int modscore = (int)(score);
		if (!isdead) {
			guiskin.label.fontSize = (int)(Screen.height * 0.05f);
			guiskin.label.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(Screen.width * 0.05f, 110, Screen.width, 100), "" + modscore);
		} else {
			guiskin.label.alignment = TextAnchor.UpperCenter;
			guiskin.label.fontSize = (int)(Screen.height * 0.05f);
			GUI.Label(new Rect(0, Screen.height * 0.1f, Screen.width, Screen.height * 0.1f), "Score is");
			guiskin.label.fontSize = (int)(Screen.height * 0.1f);
			GUI.Label(new Rect(0, Screen.height * 0.17f, Screen.width, Screen.height * 0.1f), "" + finalscore);
			guiskin.label.fontSize = (int)(Screen.height * 0.05f);
			GUI.Label(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.1f), "Best");
			guiskin.label.fontSize = (int)(Screen.height * 0.1f);
			GUI.Label(new Rect(0, Screen.height * 0.37f, Screen.width, Screen.height * 0.1f), "" + highscore);
			guiskin.button.fontSize = (int)(Screen.height * 0.07f);
			if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.57f, Screen.width * 0.7f, Screen.height * 0.1f), "Replay")) {
				Application.LoadLevel("Main");
			}
		}
	}
	
	public virtual void DeadScreen() {
		isdead = true;
		// Update keeps adding to score after death, so the value taken at this moment is the one
		// that is shown and compared with the best.
		finalscore = (int)(score);
		gpgsocial.SendMessage("ScoreNow", finalscore);
		audio.Play();
		if (finalscore > highscore) {
			PlayerPrefs.SetInt("SCORE", finalscore);
			highscore = finalscore;
		}
	}
	
	public virtual void add10score() {
		score = (score + 10);
	}
}
