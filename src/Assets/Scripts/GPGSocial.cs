/*
 * Reports a score to the leaderboard named in its leaderboard field and ignores whether that
 * succeeded.
 */
using UnityEngine;

[System.Serializable]
public class GPGSocial : MonoBehaviour {
	public string leaderboard;
	public GPGSocial() {
		leaderboard = "YOUR_LEADERBOARD_ID";
	}
	public virtual void ScoreNow(int score) {
		Social.ReportScore(score, leaderboard, (bool success) => {});
	}
}
