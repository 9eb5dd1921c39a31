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
		GameObject.Find(receiver).SendMessage("AdDidReceive", "Fullscreen");
		GameObject.Find(receiver).SendMessage("AdDisplayed", "Fullscreen");
	}
}

public class RevMobBanner { }
