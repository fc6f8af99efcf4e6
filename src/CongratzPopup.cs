/*
 * Shows the unlocked item's name and texture from InAppPurchases and caps the image's longer side
 * at 290 pixels. It then fades out after five seconds and pops itself one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () {
		imageName.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		imageHolder.mainTexture =Singleton<InAppPurchases>.Instance.itemToUnlockTexture;

		imageHolder.MakePixelPerfect ();
		//image scale should not be more than 290
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width) {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		} else {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}

		Invoke ("HidePopup", 5f);
	}

	private void HidePopup(){
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();

		Invoke ("PopPanel", 1.0f);
	}

	private void PopPanel(){
		GameNavigationController.Instance.PopMenu ();
	}
}
