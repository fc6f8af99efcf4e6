using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the item that a popup or a rewarded video is about to unlock, and buys or restores the
/// store's "unlock everything" product.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases> {

	public const string UNLOCK_EVERYTHING = "unlock_everything";

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	/// <summary>
	/// Kept in PlayerPrefs, so a bought "unlock everything" stays bought.
	/// </summary>
	public bool EverythingUnlocked {
		get {
			return PlayerPrefs.GetInt ("EverythingUnlocked", 0) == 1;
		}
		set {
			PlayerPrefs.SetInt ("EverythingUnlocked", value ? 1 : 0);
		}
	}

	public void purchaseEverything ()
	{
		AppStoreBilling.Purchase (UNLOCK_EVERYTHING, OnEverythingOwned);
	}

	public void restorePurchases ()
	{
		AppStoreBilling.Restore (UNLOCK_EVERYTHING, OnEverythingOwned);
	}

	/// <summary>
	/// The store's answer: when the product is owned, every item and the third character unlock.
	/// </summary>
	void OnEverythingOwned (bool owned)
	{
		if (!owned)
			return;

		GameManager gameManager = GameManager.Instance;
		Dictionary<string, BaseItem>[] dictionaries = {
			gameManager.banglesDictionary, gameManager.dressDictionary, gameManager.eyesDictionary,
			gameManager.hairDictionary, gameManager.shirtDictionary, gameManager.shoesDictionary,
			gameManager.skirtsDictionary, gameManager.charactersDictionary
		};
		foreach (Dictionary<string, BaseItem> dictionary in dictionaries) {
			foreach (BaseItem item in dictionary.Values) {
				item.isLocked = false;
			}
		}
		gameManager.isThirdCharacter = true;
		EverythingUnlocked = true;
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.StoreCongratzPopup);
		NGUITools.Broadcast ("UpdateUIChanges");
	}
}
