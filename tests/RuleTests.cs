/*
 * Each test drives the game through the GameTest helpers: scripted "click" and "wait" steps go to
 * Do, and items are equipped with Wear and DressUp. It then checks the art paths, positions,
 * visibility, PlayerPrefs values, analytics and URL lines in the text Do returns, and which screen
 * is on Top.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases together.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Reads the width and height of the picture at path into one tuple, so a single Assert.Equal
    /// compares both.
    /// </summary>
    private static (int, int) Size(string path)
    {
        return (Picture(path).width, Picture(path).height);
    }

    [Fact]
    public void AMissingKeyIsLockedAndAnUnlockedItemNeverLocksAgain()
    {
        BaseItem item = new BaseItem("9", "Test", BaseItem.CurrencyType.Default, 0f, true);
        Assert.True(item.isLocked);
        item.isLocked = false;
        // Re-locking after an unlock must be ignored, so the next assert still sees false.
        item.isLocked = true;
        Assert.False(item.isLocked);
        // An item built with an object initializer and only an id and name must start locked too.
        Assert.True(new BaseItem { id = "8", itemName = "Test" }.isLocked);
    }

    [Fact]
    public void ADressClearsShirtAndSkirtAndEitherClearsTheDress()
    {
        DressUp(0);
        Wear("Shirts", "1");
        Wear("Skirts", "1");
        // The dress must clear both the shirt and skirt art and the shirtName and skirtName
        // fields.
        Wear("Dress", "1");
        Assert.Null(Art("Girl/Outfit/Shirts"));
        Assert.Null(Art("Girl/Outfit/Skirts"));
        Assert.Null(Game.shirtName);
        Assert.Null(Game.skirtName);
        // Going the other way, a skirt or a shirt worn over the dress clears it.
        Wear("Skirts", "2");
        Assert.Null(Art("Girl/Outfit/Dress"));
        Assert.Null(Game.dressName);
        Wear("Dress", "1");
        Wear("Shirts", "2");
        Assert.Null(Art("Girl/Outfit/Dress"));
    }

    [Fact]
    public void SkirtFiveSitsApartAndLensesHideTheEyesOnBothScreens()
    {
        DressUp(0);
        Do("click Tabs/Skirts", "click List/Skirts/5", "click Watch", "wait 6.5");
        Wear("Skirts", "5");
        // Skirt 5 sits at (-176, 8), while skirt 1 sits at (-177, 6) at the end of this test. The
        // check after Next shows the offset survives the screen change.
        Assert.Equal(new Vector3(-176, 8, 0), Find("Girl/Outfit/Skirts").transform.localPosition);
        Wear("Eyes", "1");
        Assert.False(Shown("Girl/eyes"));
        Do("click Next");
        Assert.Equal(new Vector3(-176, 8, 0), Find("Girl/Outfit/Skirts").transform.localPosition);
        Assert.False(Shown("Girl/eyes"));
        Do("click NextCharacter", "click Characters/0", "wait 1.5");
        Wear("Skirts", "1");
        Assert.Equal(new Vector3(-177, 6, 0), Find("Girl/Outfit/Skirts").transform.localPosition);
    }

    [Fact]
    public void EachGirlHasHerOwnHairAndHairZeroHasNoBackLayer()
    {
        // The static paid flag is set before UnlockEverything, so the later items and characters
        // can be used.
        AppStoreBilling.paid = true;
        Do("click Store", "click UnlockEverything", "wait 6.5");
        DressUp(1);
        // DressUp(1) shows art from the Girl2 folder, so the index is one below the folder number.
        Assert.Equal("Girls/Girl2/Body", Art("Girl/character"));
        Assert.Equal("Girls/Girl2/HAir", Art("Girl/fronthairs"));
        Assert.Null(Art("Girl/backhairs"));
        Wear("Hair", "3");
        Assert.Equal("BodyItems/Hair/Back/3", Art("Girl/backhairs"));
        Do("click List/Hair/bin");
        Assert.Null(Art("Girl/backhairs"));

        // Character 2 has her own back hair and her front hair at y 155. Hair 0 drops the back
        // layer and moves the front hair to y 171.
        Do("click Next", "click NextCharacter", "click Characters/2", "wait 1.5");
        Assert.Equal("Girls/Girl3/Hair-Back", Art("Girl/backhairs"));
        Assert.Equal(new Vector3(29, 155, 0), Find("Girl/fronthairs").transform.localPosition);
        Wear("Hair", "0");
        Assert.Null(Art("Girl/backhairs"));
        Assert.Equal(new Vector3(29, 171, 0), Find("Girl/fronthairs").transform.localPosition);
        // The hair 0 choice outlives Next: no back layer, and the front art comes from BodyItems.
        Do("click Next");
        Assert.True(Shown("UnlockCharacter"));
        Assert.Null(Art("Girl/backhairs"));
        Assert.Equal("BodyItems/Hair/Front/0", Art("Girl/Outfit/Hair"));
        Do("click NextCharacter", "click Characters/2", "wait 1.5");
        Wear("Hair", "2");
        // Binning hair 2 restores her own back hair and the y 155 position.
        Do("click List/Hair/bin");
        Assert.Equal("Girls/Girl3/Hair-Back", Art("Girl/backhairs"));
        Assert.Equal(new Vector3(29, 155, 0), Find("Girl/fronthairs").transform.localPosition);
    }

    [Fact]
    public void PopupsCapTheLongerSideAndKeepTheAspect()
    {
        DressUp(0);
        Do("click Tabs/Shoes", "click List/Shoes/4");
        // The width is the longer side. For example, 90x48 before Watch becomes 290x155 after it:
        // a ratio of 1.875 against about 1.871.
        Assert.Equal((90, 48), Size("Item"));
        Do("click Watch");
        Assert.Equal((290, 155), Size("Item"));
        Do("wait 6.5", "click Tabs/Bangles", "click List/Bangles/4");
        Assert.Equal((60, 40), Size("Item"));
    }

    [Fact]
    public void FewStarsOrNoneOpenAnEscapedFeedbackMailAndNotNowOnlyCloses()
    {
        string mail = "[url] mailto:feedback@studio.example?subject=Deficiencies%20in%20Dress%20Up%20Girls"
            + "&body=Hello!%20Following%20is%20what%20I%20think%20can%20improve%20the%20game%20Dress%20Up%20Girls%0A";
        // Rate with no star chosen must print the escaped mail URL and log the Email event with
        // value 0.
        string printed = Do("click Feedback", "click Rate");
        Assert.Contains(mail, printed);
        Assert.Contains("[analytics] event Feedback / Rate / Email / 0", printed);
        // Choosing 3 stars and then 2 still opens the same mail.
        Assert.Contains(mail, Do("click Feedback", "click Stars/3", "click Stars/2", "click Rate"));
        printed = Do("click Feedback", "click NotNow");
        Assert.Contains("[analytics] event Feedback / Not Now / Button Clicked / 0", printed);
        // NotNow opens no URL and leaves MainMenu on top.
        Assert.DoesNotContain("[url]", printed);
        Assert.Equal("MainMenu", Top);
    }

    [Fact]
    public void WithTheThirdCharacterThePageButtonsCoverThreePages()
    {
        // With the third character unlocked, the first Next shows both page buttons. A second Next
        // hides Next, and two Previous clicks hide Previous.
        Do("click Play", "wait 7.1", "click SurprizeBox", "click Watch", "wait 6.5");
        Do("click Next");
        Assert.True(Shown("Next"));
        Assert.True(Shown("Previous"));
        Do("click Next");
        Assert.False(Shown("Next"));
        Do("click Previous", "click Previous");
        Assert.False(Shown("Previous"));
    }

    [Fact]
    public void ASurpriseBoxRewardMovesItsIndexOnAndACancelForgetsTheClick()
    {
        Do("click Play", "wait 7.1", "click SurprizeBox");
        Assert.Same(Game.charactersDictionary["2"], InAppPurchases.Instance.itemToUnlock);
        // Cancel must forget the box click, so watching for character 1 leaves SBOX_ITEMS at 0.
        // The -1 default tells an unset key apart.
        Do("click Cancel", "click Characters/1", "click Watch", "wait 6.5");
        Assert.Equal(0, PlayerPrefs.GetInt("SBOX_ITEMS", -1));
        Assert.True(Shown("SurprizeBox"));
        Do("wait 4", "click SurprizeBox", "click Watch");
        // The index moves to 1 as soon as Watch is clicked, before the wait finishes.
        Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS", -1));
        Do("wait 6.5");
        Assert.False(Shown("SurprizeBox"));
        Assert.True(Shown("Characters/2"));
    }

    [Fact]
    public void UnlockEverythingFromThePopupsAsksTheBillingAndItsAnswerComesOnTop()
    {
        Assert.Contains("[store] restore unlock_everything: not paid", Do("click Store", "click Restore"));
        Assert.Equal("Store", Top);
        Do("click Close", "click Play", "click Characters/1");
        // A purchase that is not paid returns to Selection and leaves character 1 locked.
        Assert.Contains("[store] purchase unlock_everything: not paid", Do("click UnlockEverything"));
        Assert.Equal("Selection", Top);
        Assert.True(Game.charactersDictionary["1"].isLocked);
        // Reopening the box and watching again leads to TryLater. Buying from there once paid
        // lands on StoreCongratz and unlocks character 2.
        Do("click Characters/1", "click Watch", "wait 7", "click SurprizeBox", "click Watch");
        Assert.Equal("TryLater", Top);
        AppStoreBilling.paid = true;
        Do("click UnlockEverything");
        Assert.Equal("StoreCongratz", Top);
        Assert.True(Game.charactersDictionary["2"].isLocked == false);
    }
}
