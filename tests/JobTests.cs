/*
 * Checks the game job by job from the player's side. Each test starts from a fresh game with no
 * saved prefs, inherited from GameTest, and sends clicks and waits through Do. It then asserts on
 * what the stubs printed, which panel is on top, what is shown and the game's dictionaries. Timed
 * events are pinned by a pair of waits, one ending just before the event and one just after, which
 * fixes the event to that window of game time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of shared/JOBS.md, numbered as there.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Each name is both a tab under Tabs/ and a slot under Girl/Outfit/, as Wear and the outfit
    /// lookups use it.
    /// </summary>
    private static readonly string[] Kinds = { "Bangles", "Dress", "Shirts", "Skirts", "Shoes", "Eyes", "Hair" };

    [Fact]
    public void Job01_StartOpensTheMainMenuAndStopsTheLogoPulse()
    {
        // Printed still holds what GameTest's constructor printed while loading, since no Do has
        // cleared it yet.
        Assert.Contains("[analytics] screen MainMenu Screen", Printed);
        Assert.Equal("MainMenu", Top);
        Assert.Equal(3, Game.charactersDictionary.Count);
        // The second TweenScale on the logo is the pulse; the waits of 1.8 and then 0.5 seconds
        // pin its stop to between 1.8 and 2.3 seconds of game time.
        TweenScale pulse = Find("Logo").GetComponents<TweenScale>()[1];
        Do("wait 1.8");
        Assert.True(pulse.enabled);
        Do("wait 0.5");
        Assert.False(pulse.enabled);
    }

    [Fact]
    public void Job02_SoundSwitchesOffAndOn()
    {
        // The click that switches sound off still sounds, while the click that switches it on
        // prints nothing, so each click sound plays at the volume from before the click; the
        // stub's Hear prints nothing at volume 0.
        Assert.Contains("[sound] plays button click", Do("click MusicOn"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("MusicOff"));
        Assert.False(Shown("MusicOn"));
        Assert.DoesNotContain("[sound]", Do("click MusicOff"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("MusicOn"));
        Assert.False(Shown("MusicOff"));
    }

    [Fact]
    public void Job03_PrivacyPolicyAndDailyBonusOpenAndClose()
    {
        Do("click PrivacyPolicy");
        Assert.Equal("PrivacyPolicy", Top);
        Do("click OK");
        Assert.Equal("MainMenu", Top);
        Do("click DailyBonus");
        Assert.Equal("DailyBonus", Top);
        Do("click Close");
        Assert.Equal("MainMenu", Top);
    }

    [Fact]
    public void Job04_MoreGamesOpensTheMoreAppsPage()
    {
        Assert.Contains("[ad] more apps page", Do("click MoreGames"));
    }

    [Fact]
    public void Job05_FeedbackOpensTheRatingPanel()
    {
        Do("click Feedback");
        Assert.Equal("RateUs", Top);
    }

    [Fact]
    public void Job06_FourStarsFillFourAndRateOpensTheStorePage()
    {
        Do("click Feedback", "click Stars/4");
        // The second word of each star's art name is its state, full or empty; four stars fill
        // stars 1 to 4 and leave star 5 empty.
        Assert.Equal(new[] { "full", "full", "full", "full", "empty" }, Enumerable.Range(1, 5).Select(star => Art("Stars/" + star).Split(' ')[1]));
        string printed = Do("click Rate");
        Assert.Contains("[url] market://details?id=" + Constants.GAME_BUNDLE_ID, printed);
        Assert.Contains("[analytics] event Feedback / Rate / Store / 0", printed);
        Assert.Equal("MainMenu", Top);
    }

    [Fact]
    public void Job07_SelectionShowsTheBannerTheUnlockedCharactersAndLaterAnInterstitial()
    {
        Assert.Contains("[ad] banner shown", Do("click Play"));
        Assert.False(Shown("Characters/0/Lock"));
        Assert.True(Shown("Characters/1/Lock"));
        // The third character is not shown at all, while the locked second one shows its lock.
        Assert.False(Shown("Characters/2"));
        Assert.DoesNotContain("[ad] interstitial", Do("wait 4"));
        // No interstitial comes within 4 seconds of the first Play; after a round back to the menu
        // and into the selection again, one comes between 2.5 and 3.1 seconds.
        Do("click Characters/0", "wait 1.5", "click Next", "click Home", "click Play");
        Assert.DoesNotContain("[ad] interstitial", Do("wait 2.5"));
        Assert.Contains("[ad] interstitial", Do("wait 0.6"));
    }

    [Fact]
    public void Job08_PageButtonsFollowThePage()
    {
        Do("click Play");
        Assert.False(Shown("Previous"));
        Do("click Next");
        Assert.True(Shown("Previous"));
        Assert.False(Shown("Next"));
        Do("click Previous");
        Assert.True(Shown("Next"));
        Assert.False(Shown("Previous"));
    }

    [Fact]
    public void Job09_AnUnlockedCharacterOpensTheDressUpAndALockedOneIsStaged()
    {
        Do("click Play", "click Characters/1");
        Assert.Equal("WatchVideo", Top);
        Assert.Same(Game.charactersDictionary["1"], InAppPurchases.Instance.itemToUnlock);
        Do("click Cancel");
        // The chosen character gets particles, and the selection panel stays on top through 1.3
        // seconds but has given way by 1.6; the DressUp helper's 1.5-second wait relies on the
        // switch having happened by then.
        Assert.Contains("[particles] SelectionParticles on", Do("click Characters/0", "wait 1.3"));
        Assert.Equal("Selection", Top);
        Do("wait 0.3");
        Assert.Equal("DressUp", Top);
    }

    [Fact]
    public void Job10_TheSurpriseBoxAppearsShrinksAndHides()
    {
        // The box appears between 6.5 and 7.1 seconds after Play, is part way through shrinking at
        // 27.6 seconds and is hidden by 28.6.
        Do("click Play", "wait 6.5");
        Assert.False(Shown("SurprizeBox"));
        Assert.Contains("[particles] SurprizeBoxShine on", Do("wait 0.6"));
        Assert.True(Shown("SurprizeBox"));
        Do("wait 20.5");
        Assert.InRange(Find("SurprizeBox").transform.localScale.x, 0.1f, 0.9f);
        Do("wait 1");
        Assert.False(Shown("SurprizeBox"));
    }

    [Fact]
    public void Job11_DressUpShowsTheGirlUnlockedItemsAndNoEarlierOutfit()
    {
        DressUp(0);
        Assert.Equal("Girls/Girl1/Body", Art("Girl/character"));
        Assert.Equal("Girls/Girl1/Hair-back", Art("Girl/backhairs"));
        // activeSelf is read rather than Shown, so the lock's own flag is tested whatever the
        // state of the list that holds it.
        Assert.False(Find("List/Bangles/2/Lock").activeSelf);
        Assert.True(Find("List/Bangles/3/Lock").activeSelf);
        Wear("Dress", "1");
        // Coming round to the same girl again must start her with no dress, so the earlier outfit
        // is not kept.
        Do("click Next", "click NextCharacter", "click Characters/0", "wait 1.5");
        Assert.Null(Game.dressName);
        Assert.Null(Art("Girl/Outfit/Dress"));
    }

    [Fact]
    public void Job12_ATabOpensItsListAndClosesTheOthers()
    {
        DressUp(0);
        Do("click Tabs/Shoes");
        Assert.True(Shown("List/Shoes"));
        Do("click Tabs/Dress");
        Assert.True(Shown("List/Dress"));
        Assert.False(Shown("List/Shoes"));
    }

    [Fact]
    public void Job13_AWornItemLoadsFliesToItsPlaceAndShines()
    {
        DressUp(0);
        // The slot's resting place is taken before wearing. The item is off that place while in
        // flight and back on it after 1 second, within the stub's Vector3 == tolerance of 1e-9 in
        // squared distance.
        Vector3 place = Find("Girl/Outfit/Shoes").transform.position;
        Assert.Contains("[particles] ShineParticles on", Do("click Tabs/Shoes", "click List/Shoes/2"));
        Assert.NotEqual(place, Find("Girl/Outfit/Shoes").transform.position);
        Do("wait 1");
        Assert.Equal(place, Find("Girl/Outfit/Shoes").transform.position);
        // Art folders are matched to Kinds by index, and hair art comes from its Hair/Front
        // folder.
        string[] art = { "Bangles", "Dress", "Shirts", "Skirts", "Shoes", "Eyes", "Hair/Front" };
        for (int kind = 0; kind < Kinds.Length; kind++)
        {
            Wear(Kinds[kind], "2");
            Assert.Equal("BodyItems/" + art[kind] + "/2", Art("Girl/Outfit/" + Kinds[kind]));
        }
    }

    [Fact]
    public void Job14_EachBinClearsItsKind()
    {
        DressUp(0);
        foreach (string kind in Kinds)
        {
            Wear(kind, "1");
            // Each bin clears only its own kind's slot. Once eyes and hair are cleared, the girl's
            // own eyes and back hair show again and hairName is null.
            Assert.Contains("[sound] plays trash bin", Do("click List/" + kind + "/bin"));
            Assert.Null(Art("Girl/Outfit/" + kind));
        }
        Assert.True(Shown("Girl/eyes"));
        Assert.Equal("Girls/Girl1/Hair-back", Art("Girl/backhairs"));
        Assert.Null(Game.hairName);
    }

    [Fact]
    public void Job15_ALockedItemIsStagedForTheWatchVideoPopup()
    {
        DressUp(0);
        Do("click Tabs/Dress", "click List/Dress/4");
        Assert.Equal("WatchVideo", Top);
        // The locked dress is staged together with its kind's name for the popup, and the popup's
        // Item picture shows its art.
        Assert.Same(Game.dressDictionary["4"], InAppPurchases.Instance.itemToUnlock);
        Assert.Equal("Dress", InAppPurchases.Instance.itemToUnlockText);
        Assert.Equal("BodyItems/Dress/4", Art("Item"));
    }

    [Fact]
    public void Job16_ResetClearsTheOutfitAndBringsBackTheGirlsOwnEyesAndHair()
    {
        DressUp(0);
        foreach (string kind in new[] { "Bangles", "Shirts", "Skirts", "Shoes", "Eyes", "Hair" })
            Wear(kind, "1");
        // The dress is not worn before Reset, yet its slot is checked empty like the rest; the
        // skirt name must also be cleared.
        Do("click Reset");
        Assert.All(Kinds, kind => Assert.Null(Art("Girl/Outfit/" + kind)));
        Assert.Null(Game.skirtName);
        Assert.True(Shown("Girl/eyes"));
        Assert.Equal("Girls/Girl1/Hair-back", Art("Girl/backhairs"));
    }

    [Fact]
    public void Job17_NextOpensTheFinalScreen()
    {
        DressUp(0);
        Do("click Next");
        Assert.Equal("Final", Top);
    }

    [Fact]
    public void Job18_TheFinalScreenShowsTheOutfitCelebratesAndShowsAnInterstitial()
    {
        DressUp(0);
        Wear("Dress", "2");
        Wear("Eyes", "1");
        string printed = Do("click Next");
        Assert.Contains("[particles] CelebrationParticles on", printed);
        Assert.Contains("[sound] plays celebration", printed);
        Assert.Equal("BodyItems/Dress/2", Art("Girl/Outfit/Dress"));
        Assert.Equal("BodyItems/Eyes/1", Art("Girl/Outfit/Eyes"));
        Assert.False(Shown("Girl/eyes"));
        // On the final screen, the next character still shows as locked.
        Assert.True(Shown("LockCharacter"));
        Assert.False(Shown("UnlockCharacter"));
        // The celebration particles stop within 2 seconds. The interstitial comes between 9.5 and
        // 10.1 seconds after Next, and on a second visit between 4.8 and 5.1 seconds.
        Assert.Contains("[particles] CelebrationParticles off", Do("wait 2"));
        Assert.DoesNotContain("[ad] interstitial", Do("wait 7.5"));
        Assert.Contains("[ad] interstitial", Do("wait 0.6"));
        Do("click NextCharacter", "click Characters/0", "wait 1.5", "click Next");
        Assert.DoesNotContain("[ad] interstitial", Do("wait 4.8"));
        Assert.Contains("[ad] interstitial", Do("wait 0.3"));
    }

    [Fact]
    public void Job19_TheFinalScreensButtons()
    {
        DressUp(0);
        Do("click Next");
        Assert.Contains("[share] screenshot with", Do("click Share"));
        Assert.Contains("[ad] more apps page", Do("click MoreGames"));
        Do("click RateUs");
        Assert.Equal("RateUs", Top);
        // LockCharacter stages the second character, just as its locked card does in the
        // selection.
        Do("click NotNow", "click LockCharacter");
        Assert.Same(Game.charactersDictionary["1"], InAppPurchases.Instance.itemToUnlock);
        Do("click Cancel", "click NextCharacter");
        Assert.Equal("Selection", Top);
        Do("click Characters/0", "wait 1.5", "click Next");
        Assert.Contains("[ad] banner hidden", Do("click Home"));
        Assert.Equal("MainMenu", Top);
    }

    [Fact]
    public void Job20_AWatchedVideoUnlocksTheStagedItem()
    {
        DressUp(0);
        Do("click Tabs/Dress", "click List/Dress/4", "click Store");
        Assert.Equal("Store", Top);
        // The Store button leaves the popup for the store; after Close, a new click and Cancel,
        // the dress-up panel is on top again.
        Do("click Close", "click List/Dress/4", "click Cancel");
        Assert.Equal("DressUp", Top);
        Do("click List/Dress/4");
        // The popup shows the item at 55 by 90, while the congratulation panel shows it at 177 by
        // 290 (see Job21).
        Assert.Equal((55, 90), (Picture("Item").width, Picture("Item").height));
        Assert.Contains("[ad] rewarded video watched", Do("click Watch"));
        // The dress is unlocked at once, but its list lock is only seen off after the
        // congratulation has closed.
        Assert.Equal("Congratz", Top);
        Assert.False(Game.dressDictionary["4"].isLocked);
        Do("wait 6.5");
        Assert.False(Find("List/Dress/4/Lock").activeSelf);
    }

    [Fact]
    public void Job21_TheCongratulationShowsTheItemThenFadesAndCloses()
    {
        DressUp(0);
        Do("click Tabs/Dress", "click List/Dress/4", "click Watch");
        Assert.Equal("Dress", Find("ItemName").GetComponent<UILabel>().text);
        Assert.Equal((177, 290), (Picture("Item").width, Picture("Item").height));
        TweenAlpha fade = GamePlayer.TopPanel().GetComponent<TweenAlpha>();
        // The fade holds at full alpha through 4.8 seconds, has begun by 5.3 and the panel is gone
        // by 6.3.
        Do("wait 4.8");
        Assert.Equal(1, fade.value);
        Do("wait 0.5");
        Assert.True(fade.value < 1);
        Do("wait 1");
        Assert.Equal("DressUp", Top);
    }

    [Fact]
    public void Job22_TheTryLaterPopupEndsAPendingCharacterUnlock()
    {
        DressUp(0);
        Do("click Tabs/Dress", "click List/Dress/4", "click Watch", "wait 6.5", "click List/Dress/5");
        // Set directly so the flag is on when a second video is asked for; the TryLater popup must
        // turn it off and leave dress 5 locked.
        Game.onUnlockCharacterClicked = true;
        Do("click Watch");
        Assert.Equal("TryLater", Top);
        Assert.False(Game.onUnlockCharacterClicked);
        Assert.True(Game.dressDictionary["5"].isLocked);
        Do("click OK");
        Assert.Equal("DressUp", Top);
    }

    [Fact]
    public void Job23_TheStoreUnlocksTheSecondCharacterByVideo()
    {
        Do("click Store");
        // The second character's store card shows the watch-video art until it is unlocked, then
        // the greyed art with its button disabled.
        Assert.Equal("blank watch video", Art("Character2"));
        Assert.Contains("[ad] rewarded video watched", Do("click Character2"));
        Assert.False(Game.charactersDictionary["1"].isLocked);
        Do("wait 6.5", "click Store");
        Assert.False(Find("Character2").GetComponent<UIButton>().isEnabled);
        Assert.Equal("blank watch video greyed", Art("Character2"));
        Do("click Close");
        Assert.Equal("MainMenu", Top);

        // The second and third categories have no entry: they only close the store.
        Do("click Store");
        GamePlayer.TopPanel().GetComponent<StorePanel>().OnCategoryTwoClicked();
        Do("click Store");
        GamePlayer.TopPanel().GetComponent<StorePanel>().OnCategoryThreeClicked();
        Assert.Equal("MainMenu", Top);
    }

    [Fact]
    public void Job24_UnlockEverythingNeedsAPaidPurchaseOrARestore()
    {
        // Without a paid purchase the store closes and nothing unlocks; GameTest.Dispose sets
        // AppStoreBilling.paid back to false.
        Assert.Contains("[store] purchase unlock_everything: not paid", Do("click Store", "click UnlockEverything"));
        Assert.Equal("MainMenu", Top);
        Assert.True(Game.dressDictionary["5"].isLocked);
        AppStoreBilling.paid = true;
        Do("click Store", "click UnlockEverything");
        Assert.Equal("StoreCongratz", Top);
        Assert.True(InAppPurchases.Instance.EverythingUnlocked);
        Assert.True(Game.isThirdCharacter);
        // Every item of every kind, and every character, must be unlocked.
        Assert.DoesNotContain(new[] { Game.banglesDictionary, Game.dressDictionary, Game.eyesDictionary, Game.hairDictionary, Game.shirtDictionary, Game.shoesDictionary, Game.skirtsDictionary, Game.charactersDictionary }.SelectMany(items => items.Values), item => item.isLocked);
        Do("wait 5.3");
        Assert.True(GamePlayer.TopPanel().GetComponent<TweenAlpha>().value < 1);
        Do("wait 1", "click Store");
        Assert.False(Find("UnlockEverything").GetComponent<UIButton>().isEnabled);

        // The saved file is deleted before the restart, so only Restore, with the purchase still
        // marked paid, can bring the unlock back.
        System.IO.File.Delete(PlayerPrefs.File);
        GamePlayer.Load();
        Assert.Contains("[store] restore unlock_everything: paid", Do("click Store", "click Restore"));
        Assert.False(Game.dressDictionary["5"].isLocked);
        Assert.Equal("StoreCongratz", Top);
    }

    [Fact]
    public void Job25_UnlocksSurviveARestart()
    {
        // Unlocks the second character, then the third through the surprise box. The restart that
        // follows deletes no PlayerPrefs.txt, unlike GameTest's constructor, so both unlocks must
        // come from the saved file.
        Do("click Play", "click Characters/1", "click Watch", "wait 10.5", "click SurprizeBox", "click Watch");
        GamePlayer.Load();
        Assert.True(Game.isThirdCharacter);
        Do("click Play");
        Assert.False(Shown("Characters/1/Lock"));
        Assert.True(Shown("Characters/2"));
    }

    [Fact]
    public void Job26_PauseStopsGameTimeUntilUnpause()
    {
        TweenScale pulse = Find("Logo").GetComponents<TweenScale>()[1];
        // While paused, 3 seconds of waiting must not reach the pulse's stop, which Job01 places
        // between 1.8 and 2.3 seconds; after unpausing, 2.5 more seconds suffice.
        Game.PauseGame();
        Do("wait 3");
        Assert.True(pulse.enabled);
        Game.UnPauseGame();
        Do("wait 2.5");
        Assert.False(pulse.enabled);
    }

    [Fact]
    public void Job27_TheItemListCameraFollowsItsCorners()
    {
        DressUp(0);
        Camera camera = Find("ListCamera").GetComponent<Camera>();
        // The list camera stays off until a tab opens a list. Its viewport rect and
        // orthographicSize are then set, with the size equal to the rect's height to three places.
        Assert.False(camera.enabled);
        Do("click Tabs/Dress");
        Assert.True(camera.enabled);
        Assert.Equal("(0.734, 0.083, 0.234, 0.833)", camera.rect.ToString());
        Assert.Equal(0.833f, camera.orthographicSize, 3);
    }
}
