/*
 * Runs the character selection screen. On Start it shows a banner, logs the screen, schedules a
 * main-menu ad after 3 seconds once a first session has been played, and activates grid entries
 * for unlocked characters. Picking an unlocked character plays particles, stores its number in
 * GameManager and opens DressUp after 1.5 seconds. Picking a locked one passes the item, label and
 * texture to InAppPurchases and opens the watch-video popup, which reads those fields.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{
    /// <summary>
    /// Holds the dictionary entry for the last character tapped, locked or not.
    /// </summary>
    BaseItem itemToUnlock;
    public GameObject selectionGrid;
    public GameObject[] charactersInGrid;

    void Start()
    {
        AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView("Selection Screen");

        if (AdvertisementManager.Instance.firstSessionPlayed)
            Invoke("ShowAd", 3f);

        InitializeCharactersArray();
    }

    void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
    }

    /// <summary>
    /// Pairs dictionary entries with grid slots by enumeration order, so charactersInGrid needs at
    /// least as many entries as the dictionary. For each unlocked character, the slot's second
    /// child is hidden and the slot is activated. Locked characters' slots are left as they are.
    /// </summary>
    public void InitializeCharactersArray()
    {
        int count = 0;
        foreach (string key in Singleton<GameManager>.Instance.charactersDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.charactersDictionary[key].isLocked)
            {
                charactersInGrid[count].transform.GetChild(1).gameObject.SetActive(false);
                charactersInGrid[count].SetActive(true);
            }
            count++;
        }
    }

    public void OnCharacterSelection(GameObject character)
    {
        // The object's name is both the dictionary key and the character number, e.g. "2" selects
        // character number 2.
        itemToUnlock = Singleton<GameManager>.Instance.charactersDictionary[character.name];

        if (!Singleton<GameManager>.Instance.charactersDictionary[character.name].isLocked)
        {
            EmitSlectionParticle.Instance.EmitTheParticles();
            Singleton<GameManager>.Instance.characterNumber = int.Parse(character.name);
            // The 1.5-second delay leaves time for the particles before DressUp is pushed.
            Invoke("SwitchPanel", 1.5f);
        }
        else
        {
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Character";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = charactersInGrid[1].transform.GetChild(0).gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void SwitchPanel()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DressUp);
    }

    public void ActiveCenterOnChild()
    {
        selectionGrid.GetComponent<UICenterOnChild>().enabled = true;
    }

    void UpdateUIChanges()
    {
        // Repeats the grid pass so characters unlocked since Start become active.
        InitializeCharactersArray();
    }
}
