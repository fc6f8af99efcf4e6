/*
 * Runs a timed surprise-box icon that offers the first locked item from a fixed list. Start finds
 * that item's index, saves it under the "SBOX_ITEMS" PlayerPrefs key, hides the icon and, if a
 * locked item remains, schedules the icon to appear. When shown, the icon stays up for 20 seconds,
 * shrinks, and is marked used. A click passes the item to InAppPurchases, opens the watch-video
 * popup and arms RewardUser. A cancel from that popup disarms it through a broadcast.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour 
{
    private int itemsToUnlockCount;

    /// <summary>
    /// Parallel to itemsToUnlock: entry i is the label for item i.
    /// </summary>
    public string[] categoriesText;
    /// <summary>
    /// Parallel to itemsToUnlock: entry i is the picture for item i.
    /// </summary>
    public Texture[] categoriesTextures;

    private bool surprizeBoxUsed;
    private bool surprizeBoxClick;
    /// <summary>
    /// Index of the item after the one offered, saved by RewardUser so the next search starts past
    /// it.
    /// </summary>
    private int surprizeBoxItemIndex;

    private List<BaseItem> itemsToUnlock;

	void Start () 
    {
        itemsToUnlock = new List<BaseItem>();
        itemsToUnlock.Add(Singleton<GameManager>.Instance.charactersDictionary["2"]);

        itemsToUnlockCount = itemsToUnlock.Count;


        int sBoxItem = 0;

        int i;
        // Stops at the first locked item, or runs to itemsToUnlockCount when all are unlocked.
        // With the one item here, i is 0 if it is locked and 1 if not.
        for (i = 0; i < itemsToUnlockCount; i++)
        {
            if (itemsToUnlock[i].isLocked)
                break;
        }

        sBoxItem = i;

        PlayerPrefs.SetInt("SBOX_ITEMS", sBoxItem);
        PlayerPrefs.Save();

        this.gameObject.SetActive(false);
        
        // An index equal to the count means nothing is left to offer, so no icon is scheduled.
        if (sBoxItem < itemsToUnlockCount)
        {
            if (!surprizeBoxUsed)
            {
                // The icon appears after 10 seconds once a first session has been played, and
                // after 7 seconds otherwise.
                if (AdvertisementManager.Instance.firstSessionPlayed)
                    Invoke("TurnOnIcon", 10f);
                else
                    Invoke("TurnOnIcon", 7f);
            }
        }
        else
            this.gameObject.SetActive(false);
	}
	
    void TurnOnIcon()
    {
        EmitShineParticles.Instance.EmitTheParticles();
        this.gameObject.SetActive(true);
        Invoke("TurnOffIcon", 20f);
    }



    void TurnOffIcon()
    {
        // Plays the scale tween in reverse, and the box is hidden 1 second later once it has run.
        this.gameObject.GetComponent<TweenScale>().PlayReverse();
        Invoke("TurnOffSurprizeBox", 1f);
    }

    public void OnSurprizeBoxClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        this.surprizeBoxClick = true;

        int sBoxItem = PlayerPrefs.GetInt("SBOX_ITEMS", 0);

        int i;
        // Resumes from the saved index, so items already rewarded are not offered again.
        for (i = sBoxItem; i < itemsToUnlockCount; i++)
        {
            if (itemsToUnlock[i].isLocked)
                break;
        }

        sBoxItem = i;

        PlayerPrefs.SetInt("SBOX_ITEMS", sBoxItem);
        PlayerPrefs.Save();

        if (sBoxItem < itemsToUnlockCount)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[sBoxItem];
            Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[sBoxItem];
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[sBoxItem];
            // Set to one past the offered item. For example, offering index 0 stores 1, so a later
            // search starts after it.
            surprizeBoxItemIndex = sBoxItem + 1;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }

    }

    public void TurnOffSurprizeBox()
    {
        this.surprizeBoxUsed = true;
        this.gameObject.SetActive(false);
    }

    public void RewardUser()
    {
        // Only acts after a click on this box, so rewards from other screens leave the saved index
        // unchanged.
        if (this.surprizeBoxClick)
        {
            PlayerPrefs.SetInt("SBOX_ITEMS", this.surprizeBoxItemIndex);

            this.TurnOffSurprizeBox();
        }
    }

    public void ToggleSurprizeBoxClicked()
    {
        // Called by name through NGUITools.Broadcast when the watch-video popup is cancelled.
        if (this.surprizeBoxClick)
            this.surprizeBoxClick = false;
    }
}
