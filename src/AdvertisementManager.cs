using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Shows the ad network's interstitials, rewarded videos and banner. A watched rewarded video
/// unlocks the item staged on InAppPurchases.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager> {

	/// <summary>
	/// Set once the first game has reached the final screen.
	/// </summary>
	public bool firstSessionPlayed;

	/// <summary>
	/// MAINMENU and GAMEOVER show an interstitial. INCENTIVIZED plays a rewarded video, or opens
	/// the try-later popup when none is ready.
	/// </summary>
	public void ShowAd (eAdsLoop adsLoop)
	{
		if (adsLoop != eAdsLoop.INCENTIVIZED) {
			Chartboost.showInterstitial (CBLocation.Default);
		} else if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			Chartboost.showRewardedVideo (CBLocation.Default, OnRewardedVideoWatched);
		} else {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.TryLaterVideoPopup);
		}
	}

	public void ShowBannerAd ()
	{
		Chartboost.showBanner (CBLocation.Default);
	}

	public void HideBannerAd ()
	{
		Chartboost.hideBanner ();
	}

	void OnRewardedVideoWatched ()
	{
		InAppPurchases.Instance.itemToUnlock.isLocked = false;
		if (InAppPurchases.Instance.itemToUnlock == GameManager.Instance.charactersDictionary ["2"]) {
			GameManager.Instance.isThirdCharacter = true;
		}
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CongratzPopup);
		NGUITools.Broadcast ("UpdateUIChanges");
		NGUITools.Broadcast ("RewardUser");
	}
}
