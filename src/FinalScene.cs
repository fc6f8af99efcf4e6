/*
 * Shows the finished, dressed character on the final screen and schedules an interstitial ad.
 * Start reads the selected character number and item names from GameManager, loads the base body
 * layers and then the chosen item layers from Resources, and shows one of two lock states for the
 * character stored under key "1". Item layers are applied after the base layers, so eye and hair
 * choices can hide or replace base parts and move the hair. The button handlers play a sound and
 * then switch panels through GameNavigationController, or pass the locked character to
 * InAppPurchases.
 */
using UnityEngine;
public class FinalScene : BasePanel
{
    public UITexture character;
    public UITexture vast;
    public UITexture eyes;
    public UITexture face;
    public UITexture backhairs;
    public UITexture fronthairs;
    public UITexture leftArm;
    public UITexture rightArm;
    public UITexture panti;
    /// <summary>
    /// Indexed by slot: 0 bangles, 1 dress, 2 shirts, 3 skirts, 4 shoes, 5 eyes, 6 front hair. It
    /// needs at least seven entries, or Start throws.
    /// </summary>
    public UITexture[] bodyItems;
    public GameObject lockCharacter;
    public GameObject unlockCharacter;
    /// <summary>
    /// The local positions below are set in Start, not in the Inspector. The skirt pair depends on
    /// the skirt name, and the hair pair on the character number and hair choice.
    /// </summary>
    private Vector3 allSkirtPositions;
    private Vector3 skirt5Positions;
    private Vector3 allcharacterHairPositions;
    private Vector3 lastCharacterHairPositions;
    private void Start()
    {
        GoogleAnalytics.LogScreenView("Final Screen");
        EmitCelebrationParticle.Instance.EmitTheParticles();
        // Only the entry under key "1" decides the lock state here, whichever character is shown,
        // and OnLockCharacterClicked uses the same entry.
        if (GameManager.Instance.charactersDictionary["1"].isLocked == true)
        {
            lockCharacter.SetActive(true);
            unlockCharacter.SetActive(false);
        }
        else
        {
            lockCharacter.SetActive(false);
            unlockCharacter.SetActive(true);
        }
        
        allSkirtPositions = new Vector3(-177f, 6f, 0f);
        skirt5Positions = new Vector3(-176f, 8f, 0f);
        allcharacterHairPositions = new Vector3(29f, 171f, 0f);
        lastCharacterHairPositions = new Vector3(29f, 155f, 0f);
        // Each branch loads the full base layer set for that character from Resources, then calls
        // MakePixelPerfect to resize each widget to its new texture. If characterNumber is not 0,
        // 1 or 2, no base textures are loaded and the layers keep their scene textures.
        if (GameManager.Instance.characterNumber == 0)
        {
            backhairs.transform.localPosition = allcharacterHairPositions;
            fronthairs.transform.localPosition = allcharacterHairPositions;
            character.mainTexture = Resources.Load<Texture>("Girls/Girl1/Body");
            character.MakePixelPerfect();
            vast.mainTexture = Resources.Load<Texture>("Girls/Girl1/Bra");
            vast.MakePixelPerfect();
            eyes.mainTexture = Resources.Load<Texture>("Girls/Girl1/Eyes");
            eyes.MakePixelPerfect();
            face.mainTexture = Resources.Load<Texture>("Girls/Girl1/Face");
            face.MakePixelPerfect();
            backhairs.mainTexture = Resources.Load<Texture>("Girls/Girl1/Hair-back");
            backhairs.MakePixelPerfect();
            fronthairs.mainTexture = Resources.Load<Texture>("Girls/Girl1/Hair-front");
            fronthairs.MakePixelPerfect();
            leftArm.mainTexture = Resources.Load<Texture>("Girls/Girl1/Left-ARm");
            leftArm.MakePixelPerfect();
            rightArm.mainTexture = Resources.Load<Texture>("Girls/Girl1/Right-Arm");
            rightArm.MakePixelPerfect();
            panti.mainTexture = Resources.Load<Texture>("Girls/Girl1/Underwear");
            panti.MakePixelPerfect();
        }
        else if (GameManager.Instance.characterNumber == 1)
        {
            backhairs.transform.localPosition = allcharacterHairPositions;
            fronthairs.transform.localPosition = allcharacterHairPositions;
            character.mainTexture = Resources.Load<Texture>("Girls/Girl2/Body");
            character.MakePixelPerfect();
            vast.mainTexture = Resources.Load<Texture>("Girls/Girl2/Bra");
            vast.MakePixelPerfect();
            eyes.mainTexture = Resources.Load<Texture>("Girls/Girl2/Eyes");
            eyes.MakePixelPerfect();
            face.mainTexture = Resources.Load<Texture>("Girls/Girl2/Face");
            face.MakePixelPerfect();
            // This character has no separate back-hair texture, so the back layer is left empty.
            backhairs.mainTexture = null;
            backhairs.MakePixelPerfect();
            fronthairs.mainTexture = Resources.Load<Texture>("Girls/Girl2/HAir");
            fronthairs.MakePixelPerfect();
            backhairs.mainTexture = null;
            leftArm.mainTexture = Resources.Load<Texture>("Girls/Girl2/Left-ARm");
            leftArm.MakePixelPerfect();
            rightArm.mainTexture = Resources.Load<Texture>("Girls/Girl2/Right-Arm");
            rightArm.MakePixelPerfect();
            panti.mainTexture = Resources.Load<Texture>("Girls/Girl2/Underwear");
            panti.MakePixelPerfect();
        }
        else if (GameManager.Instance.characterNumber == 2)
        {
            // The third character uses the lower hair position, (29, 155) instead of (29, 171). A
            // hair item chosen further down resets this.
            backhairs.transform.localPosition = lastCharacterHairPositions;
            fronthairs.transform.localPosition = lastCharacterHairPositions;
            character.mainTexture = Resources.Load<Texture>("Girls/Girl3/Body");
            character.MakePixelPerfect();
            vast.mainTexture = Resources.Load<Texture>("Girls/Girl3/Bra");
            vast.MakePixelPerfect();
            eyes.mainTexture = Resources.Load<Texture>("Girls/Girl3/Eyes");
            eyes.MakePixelPerfect();
            face.mainTexture = Resources.Load<Texture>("Girls/Girl3/Face");
            face.MakePixelPerfect();
            backhairs.mainTexture = Resources.Load<Texture>("Girls/Girl3/Hair-Back");
            backhairs.MakePixelPerfect();
            fronthairs.mainTexture = Resources.Load<Texture>("Girls/Girl3/HAir");
            fronthairs.MakePixelPerfect();
            leftArm.mainTexture = Resources.Load<Texture>("Girls/Girl3/Left-ARm");
            leftArm.MakePixelPerfect();
            rightArm.mainTexture = Resources.Load<Texture>("Girls/Girl3/Right-Arm");
            rightArm.MakePixelPerfect();
            panti.mainTexture = Resources.Load<Texture>("Girls/Girl3/Underwear");
            panti.MakePixelPerfect();
        }
        bodyItems[0].mainTexture = Resources.Load<Texture>("BodyItems/Bangles/" + GameManager.Instance.banglesName);
        bodyItems[0].MakePixelPerfect();
        bodyItems[1].mainTexture = Resources.Load<Texture>("BodyItems/Dress/" + GameManager.Instance.dressName);
        bodyItems[1].MakePixelPerfect();
        bodyItems[2].mainTexture = Resources.Load<Texture>("BodyItems/Shirts/" + GameManager.Instance.shirtName);
        bodyItems[2].MakePixelPerfect();
        // The position is set before the texture loads. Skirt "5" sits at (-176, 8) and every
        // other skirt at (-177, 6).
        if (GameManager.Instance.skirtName == "5")
        {
            bodyItems[3].transform.localPosition = skirt5Positions;
        }
        else
        {
            bodyItems[3].transform.localPosition = allSkirtPositions;
        }
        bodyItems[3].mainTexture = Resources.Load<Texture>("BodyItems/Skirts/" + GameManager.Instance.skirtName);
        bodyItems[3].MakePixelPerfect();
        bodyItems[4].mainTexture = Resources.Load<Texture>("BodyItems/Shoes/" + GameManager.Instance.shoesName);
        bodyItems[4].MakePixelPerfect();
        // A null name means no item was chosen for that slot, so the base layers stay. A chosen
        // eye item hides the base eyes layer so they don't draw on top of each other.
        if (GameManager.Instance.eyesName != null)
        {
            bodyItems[5].mainTexture = Resources.Load<Texture>("BodyItems/Eyes/" + GameManager.Instance.eyesName);
            bodyItems[5].MakePixelPerfect();
            eyes.gameObject.SetActive(false);
        }
        if (GameManager.Instance.hairName != null)
        {
            // Any hair choice moves both hair layers to the upper position, even for character 2,
            // whose base branch used the lower one.
            backhairs.transform.localPosition = allcharacterHairPositions;
            fronthairs.transform.localPosition = allcharacterHairPositions;
            // Hair items "0" and "1" clear the back layer, so only front hair shows. Other items
            // load matching front and back textures with the same name.
            if (GameManager.Instance.hairName == "0" || GameManager.Instance.hairName == "1")
            {
                bodyItems[6].mainTexture = Resources.Load<Texture>("BodyItems/Hair/Front/" + GameManager.Instance.hairName);
                bodyItems[6].MakePixelPerfect();
                backhairs.mainTexture = null;
            }
            else
            {
                bodyItems[6].mainTexture = Resources.Load<Texture>("BodyItems/Hair/Front/" + GameManager.Instance.hairName);
                bodyItems[6].MakePixelPerfect();
                backhairs.mainTexture = Resources.Load<Texture>("BodyItems/Hair/Back/" + GameManager.Instance.hairName);
                backhairs.MakePixelPerfect();
            }
        }
        // The delay depends on the flag read before it is set below. The first visit in a session
        // waits 10 s; each later visit waits 5 s. Invoke finds ShowAd by its name string, so
        // renaming that method stops the ad from showing.
        if(AdvertisementManager.Instance.firstSessionPlayed == true)
        {
            Invoke("ShowAd",5f);
        }
        else
        {
            Invoke("ShowAd",10f);
        }
        AdvertisementManager.Instance.firstSessionPlayed = true;

    }

    void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }
    /// <summary>
    /// The banner is hidden before the navigation stack pops back to the main menu.
    /// </summary>
    public void HomeButtonClicked()
    {
        AdvertisementManager.Instance.HideBannerAd();
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }
    /// <summary>
    /// Pops the navigation stack back to the selection scene for the next character.
    /// </summary>
    public void NextcharacterClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }
    /// <summary>
    /// Hands the locked character entry, its label and the lock button's texture to InAppPurchases
    /// before the popup is pushed. lockCharacter must have a UITexture component, or GetComponent
    /// returns null and reading mainTexture throws.
    /// </summary>
    public void OnLockCharacterClicked()
    {
        InAppPurchases.Instance.itemToUnlock = GameManager.Instance.charactersDictionary["1"];
        InAppPurchases.Instance.itemToUnlockText = "Character";
        InAppPurchases.Instance.itemToUnlockTexture = lockCharacter.GetComponent<UITexture>().mainTexture;
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
	}
    public void MoreGamesClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        GameManager.Instance.ShowMoreApps();
    }
    public void ShareButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        NativeShare.Instance.ShareScreenshotWithText("Hey, Checkout this awesome game, its just amazing.");
    }
    public void RateUsButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }
}
