/*
 * Shows for 5 seconds, plays its fade tween, then closes itself 1 second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
	void Start () {
        Invoke("HidePopup", 5f);
	}

    void HidePopup()
    {
        this.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("PopPanel", 1f);
    }

    void PopPanel()
    {
        GameNavigationController.Instance.PopMenu();
    }

}
