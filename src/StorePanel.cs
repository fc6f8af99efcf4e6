/*
 * Runs the store panel. Awake creates the category list and Start fills it, greys the watch-video
 * buttons of categories that are already unlocked, and greys the buy button when everything is
 * unlocked. A category button closes the store. For a locked category it also passes the item, its
 * label and its texture to InAppPurchases and then shows an incentivized ad. The unlock-everything
 * button closes the store and starts a purchase. Restore starts a restore without closing.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel
{
    /// <summary>
    /// Indexed in step with categoriesList, so itemsTextures[i] is the picture for category i.
    /// </summary>
    public Texture[] itemsTextures;
    /// <summary>
    /// Indexed in step with categoriesList, so it needs at least as many entries as Start adds.
    /// </summary>
    public UITexture[] watchVideoButtons;

    /// <summary>
    /// Holds dictionary entries, so isLocked reflects the current unlock state when a handler runs.
    /// </summary>
    private List<BaseItem> categoriesList;

    public UIButton buyButton;
    public Texture watchButtonGreyed;
    public Texture buyButtonGreyed;

    void Awake()
    {
        // Created in Awake so the list exists before Start adds to it.
        categoriesList = new List<BaseItem>();
    }

	void Start () 
    {
        GoogleAnalytics.LogScreenView("StoreScreen");

        //lists the items in the store
        categoriesList.Add(Singleton<GameManager>.Instance.charactersDictionary["1"]);

        // Only unlocked categories are greyed and disabled. Locked ones keep their watch-video
        // button active.
        for (int i = 0; i < categoriesList.Count; i++)
        {
            if (!categoriesList[i].isLocked)
            {
                watchVideoButtons[i].mainTexture = watchButtonGreyed;
                watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }
        }

        if (Singleton<InAppPurchases>.Instance.EverythingUnlocked)
        {
            this.buyButton.isEnabled = false;
            this.buyButton.transform.GetComponent<UITexture>().mainTexture = this.buyButtonGreyed;
        }
	}

    /// <summary>
    /// Category handlers use fixed positions 0, 1 and 2 in categoriesList; one whose entry Start
    /// did not add only closes the store.
    /// </summary>
    public void OnCategoryOneClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();

        // The store is popped before the unlock data is set and the ad is shown, so it is closed
        // whether or not the category is locked.
        GameNavigationController.Instance.PopMenu();

        if (categoriesList[0].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Character";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[0];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[0];
            // The three InAppPurchases fields are set before ShowAd, so whatever reads them later
            // sees this category.
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnCategoryTwoClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();

        GameNavigationController.Instance.PopMenu();

        // The Count check lets this handler run while Start has added only one category, and then
        // it only closes the store.
        if (categoriesList.Count > 1 && categoriesList[1].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[1];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[1];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnCategoryThreeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();

        GameNavigationController.Instance.PopMenu();

        if (categoriesList.Count > 2 && categoriesList[2].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[2];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[2];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
    }

    public void OnCloseButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }

    /// <summary>
    /// Unlike the other buttons, this leaves the store open.
    /// </summary>
    public void OnRestoreButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<InAppPurchases>.Instance.restorePurchases();
    }
}
