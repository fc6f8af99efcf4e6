using UnityEngine;

/// <summary>
/// Where an ad is asked for: MAINMENU and GAMEOVER show an interstitial, INCENTIVIZED a rewarded
/// video.
/// </summary>
public enum eAdsLoop {
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}
