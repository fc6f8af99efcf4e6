/*
 * Handles the main menu. It logs the screen view and stops one of the logo's scale tweens after a
 * delay. Most buttons play a click sound and push a panel through GameNavigationController, and
 * one button switches global audio on and off.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
    public GameObject musicOn;
    public GameObject musicOff;
    public GameObject logo;

    private void Start()
    {
        GoogleAnalytics.LogScreenView("MainMenu Screen");
        // Runs StopLogoScaling once, 2.1 s after Start. Invoke finds the method by its name
        // string.
        Invoke("StopLogoScaling", 2.1f);
    }
    void StopLogoScaling()
    {
        // Disables the second TweenScale on the logo, so the logo needs at least two, in that
        // component order. The first keeps running.
        logo.gameObject.GetComponents<TweenScale>()[1].enabled = false;
    }
    public void OnClickPrivacyPolicy()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }
    public void OnClickPlay()
    {
        SoundManager.Instance.PlayButtonSound();
        
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }


    public void OnClickMoreGames()
    {
        SoundManager.Instance.PlayButtonSound();
        GameManager.Instance.ShowMoreApps();
    }
    public void OnClickFeedBack()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }
    public void OnClickDailyBonus()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup);
    }
    public void OnClickStore()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }
    public void SoundOnBtnCallBack()
    {
        SoundManager.Instance.PlayButtonSound();
        // Only a volume of exactly 0 turns sound back on to 1. Any other level, such as 0.5, turns
        // it off. The two icons are swapped to match.
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else
        {
            AudioListener.volume = 0;
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
    }

}
