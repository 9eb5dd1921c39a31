/*
 * Starts the RevMob SDK with a per-platform app id map and immediately shows one fullscreen ad.
 * The remaining methods are ad event callbacks that only print a log line.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RevAdsImpl : MonoBehaviour {
	Dictionary<string, string> APP_IDS;
	RevMob revmob;
	RevMobBanner banner;
	
	public RevAdsImpl() {
		APP_IDS = new Dictionary<string, string>();
	}
	
	/// <summary>
	/// Awake runs before Start, so the map is filled before it is passed to RevMob.Start.
	/// </summary>
	public virtual void Awake() {
		APP_IDS["Android"] = @"YOUR_REVMOB_APP_ID";
	}
	
	public virtual void Start() {
		revmob = RevMob.Start(APP_IDS, "RevShow");
		RevMobFullscreen fullscreen = revmob.CreateFullscreen();
		fullscreen.Show();
		fullscreen = null;
	}
	
	public virtual void AdDidReceive(object adUnitType) {
		print("[RevMob Sample App - JavaScript] Ad did received");
	}
	
	public virtual void AdDidFail(object adUnitType) {
		print("[RevMob Sample App - JavaScript] Ad did fail");
	}
	
	public virtual void AdDisplayed(object adUnitType) {
		print("[RevMob Sample App - JavaScript] Ad displayed");
	}
	
	public virtual void UserClickedInTheAd(object adUnitType) {
		print("[RevMob Sample App - JavaScript] Ad clicked");
	}
	
	public virtual void UserClosedTheAd(object adUnitType) {
		print("[RevMob Sample App - JavaScript] Ad closed");
	}
}
