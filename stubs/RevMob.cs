// A plain stand-in for the RevMob ads SDK, not the SDK: there is no ad network here, so an ad is "received" and "displayed" at once.
using System.Collections.Generic;
using UnityEngine;

public class RevMob {
	string receiver;
	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName) => new RevMob { receiver = gameObjectName };
	public RevMobFullscreen CreateFullscreen() => new RevMobFullscreen { receiver = receiver };
}

public class RevMobFullscreen {
	internal string receiver;
	public void Show() {
		var target = GameObject.Find(receiver);
		target.SendMessage("AdDidReceive", "Fullscreen");
		target.SendMessage("AdDisplayed", "Fullscreen");
	}
}

public class RevMobBanner { }
