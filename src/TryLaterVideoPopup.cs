/*
 * Shows a popup whose Start clears GameManager's onUnlockCharacterClicked flag. It offers
 * unlock-everything, which starts a purchase and closes the popup, or OK, which only closes it.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{
    void Start()
    {
        if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
        {
            Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
        }
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
        GameNavigationController.Instance.PopMenu();
    }

    public void OnOKButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }
}
