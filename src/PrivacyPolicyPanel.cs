/*
 * Closes this panel with a button sound when its OK button is pressed.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{
    void Start()
    {

    }

    public void OnOkButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }
}
