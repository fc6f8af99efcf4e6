/*
 * Shows the item that InAppPurchases holds for unlocking, whose label and texture are set by the
 * panel that opened this popup. The picture is fitted within 90 pixels on its longer side.
 * Watch-video closes the popup and shows an incentivized ad, Store swaps to the store panel, and
 * unlock-everything starts a purchase. Cancel clears the unlock-character flag and broadcasts
 * ToggleSurprizeBoxClicked so the surprise box stops expecting a reward.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel
{
    public UITexture itemToUnlockTexture;
    public UILabel itemToUnloclText;

	void Start () 
    {
        itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
        itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
        // MakePixelPerfect sets the widget to the texture's native size, and the checks below only
        // shrink it.
        itemToUnlockTexture.MakePixelPerfect();

        // Portrait textures are limited by height. Square and landscape ones go to the width
        // branch.
        if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width)
        {
            if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 90)
            {
                // Setting the aspect source before the size keeps the other side in proportion.
                // For example, 60x180 becomes 30x90.
                itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                itemToUnlockTexture.height = 90;
            }
        } 
        else
        {
            if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 90)
            {
                // For example, a 120x60 texture becomes 90 wide and 45 high.
                itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                itemToUnlockTexture.width = 90;
            }
        }
	}

    public void OnWatchVideoButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
    }

    public void OnStoreButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // Pops this popup before pushing the store, so closing the store does not return here.
        GameNavigationController.Instance.PopMenu();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
    }

    public void OnCancelButtonClicked()
    {
        if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
        {
            Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
        }

        Singleton<SoundManager>.Instance.PlayButtonSound();
        // Clears the surprise box's click flag so that a later reward does not advance its saved
        // item.
        NGUITools.Broadcast("ToggleSurprizeBoxClicked");
        GameNavigationController.Instance.PopMenu();
    }
}
