/*
 * Shows a star-rating panel and routes the player by rating. Start collects the children of
 * starsRoot as stars, and btnStarClicked fills stars up to the number in the clicked child's name
 * and remembers that count. btnRate then closes the panel and opens either a feedback email
 * (rating of 2 or less) or the store page (3 or more). btnNotNow only logs the event and closes
 * the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RateScript : BasePanel
{
    private string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
    public UnityEngine.Texture emptyStar, fullStar;
    /// <summary>
    /// Kept in the same order as starsRoot's children, so index i is the (i+1)th star that Enable
    /// fills.
    /// </summary>
    private List<GameObject> stars;
    public GameObject starsRoot;

    /// <summary>
    /// Defaults to 1, so pressing Rate without choosing a star takes the email branch.
    /// </summary>
    private int currentStars = 1;

    // Use this for initialization
    void Start()
    {
        this.stars = new List<GameObject>();

        //Populate the list with children here
        foreach (Transform child in starsRoot.transform)
        {
            this.stars.Add(child.gameObject);
        }

        currentStars = 1;

    }

    void DisableAll()
    {
        foreach (GameObject star in stars)
        {
            star.GetComponent<UITexture>().mainTexture = emptyStar;
        }
    }

    /// <summary>
    /// Clears every star first and then fills the first count, so lowering the rating empties the
    /// higher stars. count must not exceed stars.Count. For example, count 3 fills stars[0] to
    /// stars[2].
    /// </summary>
    void Enable(int count)
    {
        DisableAll();
        for (int i = 0; i < count; i++)
        {
            stars[i].GetComponent<UITexture>().mainTexture = fullStar;
        }
    }

    public void btnStarClicked(GameObject star)
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // Each star's GameObject name must parse as an integer. A star named "4" fills four stars
        // and gives a rating of 4.
        int count = int.Parse(star.gameObject.name);
        this.Enable(count);
        this.currentStars = count;
    }

    public void btnNotNow()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
        GameNavigationController.Instance.PopMenu();
    }

    public void btnRate()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        // With a rating of 1 or 2 the player is sent to email, and with 3 to 5 to the store.
        if (currentStars <= 2)
        {
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
            SendEmail();
        }
        else
        {
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
            Application.OpenURL(rateUsURL);
        }

    }


    private void SendEmail()
    {
        string email = "feedback@studio.example";
        string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
        string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

}
