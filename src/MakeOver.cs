/*
 * Runs a dress-up panel for one of three girls, chosen by GameManager.Instance.characterNumber.
 * Start loads that girl's base layers from Resources, clears every chosen-item name on
 * GameManager.Instance, and hides the lock overlay on each unlocked grid cell. A category button
 * shows one sub scroll view. An item click either puts the item on its bodyItems slot, with a
 * move-and-scale tween from the clicked cell, or hands the locked item to InAppPurchases and
 * pushes the watch-video popup. The names stored on GameManager.Instance are the state this panel
 * shares with other screens.
 */
using UnityEngine;

public class MakeOver : BasePanel
{
	/// <summary>
	/// Set from the category dictionary on every non-bin item click, locked or not. It is passed to
	/// InAppPurchases only in the locked branch.
	/// </summary>
	BaseItem itemToUnlock;
	public UITexture character;
	public UITexture vast,eyes,face,backhairs,fronthairs,leftArm,rightArm,panti;
	/// <summary>
	/// Slot order used by every handler: 0 bangles, 1 dress, 2 shirt, 3 skirt, 4 shoes, 5 eyes, 6
	/// front hair. It needs at least seven entries, or ResetButtonClick throws.
	/// </summary>
	public UITexture[] bodyItems;
	/// <summary>
	/// Indexed by the number parsed from a category button's name in OnClickTableItem.
	/// </summary>
	public GameObject[] subScrollViews;
	public GameObject subscrollViewbg;
	bool banglesUsed, dressesUsed, eyesUsed, hairUsed, shirtUsed, shoesUsed, skirtUsed;
	public GameObject nextButton;	
	/// <summary>
	/// Each array is matched by position to the enumeration order of its GameManager dictionary's
	/// keys. Child 0 of each cell is the overlay hidden for unlocked items.
	/// </summary>
	public GameObject[] banglesInGrid, dressesInGrid, eyesInGrid, hairInGrid, shirtInGrid, shoesInGrid, skirtInGrid;
	public GameObject mainGrid, banglesGrid, dressesGrid, eyesGrid, hairGrid, shirtGrid, shoesGrid, skirtGrid;

	bool banglesScrollcheck, dressesScrollcheck, eyesScrollcheck, hairScrollcheck, shirtScrollcheck, shoesScrollcheck, skirtScrollcheck;
	/// <summary>
	/// These are local positions. The skirt pair differs only for skirt "5", and the hair pair only
	/// for Girl3's own hair (y 155 against 171).
	/// </summary>
	Vector3 allSkirtPositions,skirt5Positions, allcharacterHairPositions,lastCharacterHairPositions;
	/// <summary>
	/// World-space tween targets read from the slots' scene positions in Start. Skirts have no
	/// fixed target because SkirtsItemClicked recomputes theirs on each click.
	/// </summary>
	Vector3 shoesPlacementPosition;
	Vector3 banglesPlacementPosition;
	Vector3 dressesPlacementPosition;
	Vector3 shirtPlacementPosition;
	Vector3 skirtPlacementPosition;
	/// <summary>
	/// Captures the tween targets, dresses the base girl, wipes earlier choices on GameManager,
	/// then hides the lock overlays. The targets are read first, before any click has moved a slot
	/// onto a grid cell.
	/// </summary>
	void Start ()
	{
		GoogleAnalytics.LogScreenView ("DressUp Screen");
		// Slot 3 (skirt) is not captured here, because its target depends on which skirt is
		// chosen.
		shoesPlacementPosition = bodyItems[4].gameObject.transform.position;
		banglesPlacementPosition = bodyItems[0].gameObject.transform.position;
		dressesPlacementPosition = bodyItems[1].gameObject.transform.position;
		shirtPlacementPosition = bodyItems[2].gameObject.transform.position;

		// Offsets are in the parent's local units. Skirt "5" sits at (-176, 8) and the rest at
		// (-177, 6).
		allSkirtPositions = new Vector3 (-177, 6,0);
		skirt5Positions = new Vector3 (-176, 8,0);
		allcharacterHairPositions = new Vector3 (29,171,0);
		lastCharacterHairPositions = new Vector3 (29,155,0);


		banglesScrollcheck = false;
		dressesScrollcheck = false;
		eyesScrollcheck = false;
		hairScrollcheck = false;
		shirtScrollcheck = false;
		shoesScrollcheck = false;
		skirtScrollcheck = false;
		// Any characterNumber outside 0 to 2 matches no branch, and the layers keep whatever
		// textures the scene gave them.
		if (GameManager.Instance.characterNumber == 0) {
			backhairs.transform.localPosition = allcharacterHairPositions;
			fronthairs.transform.localPosition = allcharacterHairPositions;
			// Each load is followed by MakePixelPerfect so the widget takes the new texture's
			// size. A missing Resources path loads null and leaves the layer empty.
			character.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Body");
			character.MakePixelPerfect ();
			vast.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Bra");
			vast.MakePixelPerfect ();
			eyes.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Eyes");
			eyes.MakePixelPerfect ();
			face.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Face");
			face.MakePixelPerfect ();
			backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-back");
			backhairs.MakePixelPerfect ();
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-front");
			fronthairs.MakePixelPerfect ();
			leftArm.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Left-ARm");
			leftArm.MakePixelPerfect ();
			rightArm.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Right-Arm");
			rightArm.MakePixelPerfect ();
			panti.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Underwear");
			panti.MakePixelPerfect ();
		} else if (GameManager.Instance.characterNumber == 1) {
			backhairs.transform.localPosition = allcharacterHairPositions;
			fronthairs.transform.localPosition = allcharacterHairPositions;
			character.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Body");
			character.MakePixelPerfect ();
			vast.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Bra");
			vast.MakePixelPerfect ();
			eyes.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Eyes");
			eyes.MakePixelPerfect ();
			face.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Face");
			face.MakePixelPerfect ();
			backhairs.mainTexture = null;
			backhairs.MakePixelPerfect ();
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl2/HAir");
			fronthairs.MakePixelPerfect ();
			backhairs.mainTexture = null;
			leftArm.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Left-ARm");
			leftArm.MakePixelPerfect ();
			rightArm.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Right-Arm");
			rightArm.MakePixelPerfect ();
			panti.mainTexture = Resources.Load<Texture> ("Girls/Girl2/Underwear");
			panti.MakePixelPerfect ();
		} else if (GameManager.Instance.characterNumber == 2) {
			// Girl3's hair sits 16 units lower than the shared hair spot: 155 against 171.
			backhairs.transform.localPosition = lastCharacterHairPositions;
			fronthairs.transform.localPosition = lastCharacterHairPositions;
			character.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Body");
			character.MakePixelPerfect ();
			vast.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Bra");
			vast.MakePixelPerfect ();
			eyes.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Eyes");
			eyes.MakePixelPerfect ();
			face.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Face");
			face.MakePixelPerfect ();
			backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Hair-Back");
			backhairs.MakePixelPerfect ();
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/HAir");
			fronthairs.MakePixelPerfect ();
			leftArm.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Left-ARm");
			leftArm.MakePixelPerfect ();
			rightArm.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Right-Arm");
			rightArm.MakePixelPerfect ();
			panti.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Underwear");
			panti.MakePixelPerfect ();
		}

		// Clearing the names means a new visit starts with nothing chosen. Without it, names from
		// an earlier visit would stay on GameManager even though no slot shows them.
		GameManager.Instance.banglesName = null;
		GameManager.Instance.dressName = null;
		GameManager.Instance.eyesName = null;
		GameManager.Instance.hairName = null;
		GameManager.Instance.shirtName = null;
		GameManager.Instance.shoesName = null;
		GameManager.Instance.skirtName = null;
		banglesUsed = false;
		dressesUsed = false;
		eyesUsed = false;
		hairUsed = false;
		shirtUsed = false;
		shoesUsed = false;
		skirtUsed = false;

		// These passes only hide overlays on unlocked items. Overlays on locked items keep the
		// state the scene gave them.
		InitializeBanglesArray ();
		InitializeDressesArray ();
		InitializeEyesArray ();
		InitializeHairArray ();
		InitializeShirtesArray ();
		InitializeShoesArray ();
		InitializeSkirtArray ();

	}
		
	/// <summary>
	/// Walks the dictionary keys in order and pairs the n-th key with the n-th grid cell. For keys
	/// "0", "1", "2" with "1" locked, cells 0 and 2 lose their overlay and cell 1 keeps it. A
	/// dictionary with more keys than cells throws IndexOutOfRangeException.
	/// </summary>
	public void InitializeBanglesArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.banglesDictionary.Keys) {
			if (!GameManager.Instance.banglesDictionary [ItemName].isLocked) {
				banglesInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing as the bangles pass: dress keys in enumeration order against dressesInGrid.
	/// </summary>
	public void InitializeDressesArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.dressDictionary.Keys) {
			if (!GameManager.Instance.dressDictionary [ItemName].isLocked) {
				dressesInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing: eye keys in enumeration order against eyesInGrid.
	/// </summary>
	public void InitializeEyesArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.eyesDictionary.Keys) {
			if (!GameManager.Instance.eyesDictionary [ItemName].isLocked) {
				eyesInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing: hair keys in enumeration order against hairInGrid.
	/// </summary>
	public void InitializeHairArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.hairDictionary.Keys) {
			if (!GameManager.Instance.hairDictionary [ItemName].isLocked) {
				hairInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing: shirt keys in enumeration order against shirtInGrid.
	/// </summary>
	public void InitializeShirtesArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.shirtDictionary.Keys) {
			if (!GameManager.Instance.shirtDictionary [ItemName].isLocked) {
				shirtInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing: shoe keys in enumeration order against shoesInGrid.
	/// </summary>
	public void InitializeShoesArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.shoesDictionary.Keys) {
			if (!GameManager.Instance.shoesDictionary [ItemName].isLocked) {
				shoesInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}

	/// <summary>
	/// Same pairing: skirt keys in enumeration order against skirtInGrid.
	/// </summary>
	public void InitializeSkirtArray ()
	{
		int index = 0;
		foreach (string ItemName in GameManager.Instance.skirtsDictionary.Keys) {
			if (!GameManager.Instance.skirtsDictionary [ItemName].isLocked) {
				skirtInGrid [index].transform.GetChild (0).gameObject.SetActive (false);	
			}
			index++;
		}
	}
	/// <summary>
	/// itemName must be a whole number within subScrollViews, for example "3" shows
	/// subScrollViews[3]. Text that is not a number throws FormatException, and an out-of-range
	/// number throws after all views are already hidden.
	/// </summary>
	public void OnClickTableItem (string itemName)
	{
		SoundManager.Instance.PlayButton1Sound ();
		int buttonNumber = int.Parse (itemName);
		// Hiding every view first leaves exactly one category visible.
		for (int i = 0; i < subScrollViews.Length; i++) {
			subScrollViews [i].SetActive (false);
		}
		subscrollViewbg.SetActive (true);
		subScrollViews [buttonNumber].SetActive (true);
	}

	/// <summary>
	/// The grid object's name is the dictionary key, and also the texture file name under
	/// BodyItems/Bangles. A name that is neither "bin" nor a key throws KeyNotFoundException.
	/// </summary>
	public void banglesItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.banglesName = null;
			// The bin empties the slot without a tween or particles.
			bodyItems [0].mainTexture = null;
		} else {
			itemToUnlock = GameManager.Instance.banglesDictionary [item.name];
			if (!GameManager.Instance.banglesDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				// The slot first jumps onto the clicked cell, then TweenPosition glides it in
				// world space (last argument true) to the target captured in Start over 0.7
				// seconds.
				bodyItems [0].transform.position = item.transform.position;
				GameManager.Instance.banglesName = item.name;
				banglesUsed = true;
				bodyItems [0].mainTexture = Resources.Load<Texture> ("BodyItems/Bangles/" + item.name);
				bodyItems [0].MakePixelPerfect ();
				TweenPosition.Begin (bodyItems [0].gameObject, 0.7f, banglesPlacementPosition, true);
				// Resetting before playing restarts the scale pop on a repeat click instead of
				// leaving it finished.
				bodyItems [0].gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				bodyItems [0].gameObject.GetComponent<TweenScale> ().PlayForward ();
				EmitShineNew.Instance.EmitTheParticles();
			} else {
				// A locked item is handed over together with its label and thumbnail texture, so
				// the popup can show what would be unlocked.
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Bangles";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// A dress stands in for a shirt and skirt together, so equipping one empties slots 2 and 3 and
	/// their names. Trashing a dress clears only the dress.
	/// </summary>
	public void DressesItemClicked (GameObject item)
	{

		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.dressName = null;
			bodyItems [1].mainTexture = null;
		} else {
			itemToUnlock = GameManager.Instance.dressDictionary [item.name];
			if (!GameManager.Instance.dressDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				bodyItems [1].transform.position = item.transform.position;
				GameManager.Instance.dressName = item.name;
				dressesUsed = true;
				bodyItems [1].mainTexture = Resources.Load<Texture> ("BodyItems/Dress/" + item.name);
				bodyItems [1].MakePixelPerfect ();
				// Shirt and skirt are cleared without a tween, so they vanish at once while the
				// dress slides in.
				bodyItems [2].mainTexture = null;
				bodyItems [3].mainTexture = null;
				TweenPosition.Begin (bodyItems [1].gameObject, 0.7f, dressesPlacementPosition, true);
				bodyItems [1].gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				bodyItems [1].gameObject.GetComponent<TweenScale> ().PlayForward ();

				GameManager.Instance.shirtName = null;
				GameManager.Instance.skirtName = null;
				EmitShineNew.Instance.EmitTheParticles();
			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Dress";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// A shirt takes the dress off, in slot 1 and in GameManager.dressName, but leaves any skirt
	/// on.
	/// </summary>
	public void ShirtItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.shirtName = null;
			bodyItems [2].mainTexture = null;
		} else {
			itemToUnlock = GameManager.Instance.shirtDictionary [item.name];
			if (!GameManager.Instance.shirtDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				bodyItems [2].transform.position = item.transform.position;
				GameManager.Instance.shirtName = item.name;
				shirtUsed = true;
				bodyItems [2].mainTexture = Resources.Load<Texture> ("BodyItems/Shirts/" + item.name);
				bodyItems [2].MakePixelPerfect ();
				EmitShineNew.Instance.EmitTheParticles();
				bodyItems [1].mainTexture = null;
				GameManager.Instance.dressName = null;
				TweenPosition.Begin (bodyItems [2].gameObject, 0.7f, shirtPlacementPosition, true);
				bodyItems [2].gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				bodyItems [2].gameObject.GetComponent<TweenScale> ().PlayForward ();
			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Shirt";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}

	}

	/// <summary>
	/// Same flow as shirts, except the tween target is recomputed per skirt and a skirt also takes
	/// off the dress.
	/// </summary>
	public void SkirtsItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.skirtName = null;
			bodyItems [3].mainTexture = null;
		} else {
			itemToUnlock = GameManager.Instance.skirtsDictionary [item.name];
			if (!GameManager.Instance.skirtsDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				// Skirt "5" sits one unit further right and two higher than the others: (-176,
				// 8) against (-177, 6). The local position is set before its world position is
				// read as the tween target.
				if (item.name == "5") {
					bodyItems [3].transform.localPosition = skirt5Positions;
				} else {
					bodyItems [3].transform.localPosition = allSkirtPositions;
				}
				// Read only after the local position above is set, so the tween lands on the
				// per-skirt spot. Moving this below the line that puts the skirt on the grid item
				// would send it back there.
				skirtPlacementPosition = bodyItems [3].gameObject.transform.position;
				bodyItems [3].transform.position = item.transform.position;
				GameManager.Instance.skirtName = item.name;
				skirtUsed = true;
				bodyItems [3].mainTexture = Resources.Load<Texture> ("BodyItems/Skirts/" + item.name);
				bodyItems [3].MakePixelPerfect ();
				// Skirt and dress cannot be worn together, so the dress slot and its name are
				// cleared.
				bodyItems [1].mainTexture = null;
				GameManager.Instance.dressName = null;
				EmitShineNew.Instance.EmitTheParticles();
				TweenPosition.Begin (bodyItems [3].gameObject, 0.7f, skirtPlacementPosition, true);
				bodyItems [3].gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				bodyItems [3].gameObject.GetComponent<TweenScale> ().PlayForward ();
			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Skirt";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// Shoes follow the bangles flow and touch no other slot.
	/// </summary>
	public void ShoesItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.shoesName = null;
			bodyItems [4].mainTexture = null;
		} else {
			itemToUnlock = GameManager.Instance.shoesDictionary [item.name];
			if (!GameManager.Instance.shoesDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				bodyItems [4].transform.position = item.transform.position;
				GameManager.Instance.shoesName = item.name;
				shoesUsed = true;
				bodyItems [4].mainTexture = Resources.Load<Texture> ("BodyItems/Shoes/" + item.name);
				bodyItems [4].MakePixelPerfect ();

				TweenPosition.Begin (bodyItems [4].gameObject, 0.7f, shoesPlacementPosition, true);
				bodyItems [4].gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				bodyItems [4].gameObject.GetComponent<TweenScale> ().PlayForward ();
				EmitShineNew.Instance.EmitTheParticles();

			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Shoes";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// Lenses are drawn in slot 5 over the face with no move or scale tween. The base eyes layer is
	/// hidden while a lens is on and shown again when the bin is clicked.
	/// </summary>
	public void EyesItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.eyesName = null;
			bodyItems [5].mainTexture = null;
			eyes.gameObject.SetActive (true);
		} else {
			itemToUnlock = GameManager.Instance.eyesDictionary [item.name];
			if (!GameManager.Instance.eyesDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				GameManager.Instance.eyesName = item.name;
				eyesUsed = true;
				bodyItems [5].mainTexture = Resources.Load<Texture> ("BodyItems/Eyes/" + item.name);
				bodyItems [5].MakePixelPerfect ();
				eyes.gameObject.SetActive (false);
				EmitShineNew.Instance.EmitTheParticles();
			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Eye Lense";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// The bin clears slot 6 and puts the girl's own hair back, loaded as in Start. For Girl2 this
	/// means front hair only.
	/// </summary>
	public void HairItemClicked (GameObject item)
	{
		if (item.name == "bin") {
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.hairName = null;
			bodyItems [6].mainTexture = null;
			if (GameManager.Instance.characterNumber == 0) {
				backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-back");
				backhairs.MakePixelPerfect ();
				fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-front");
				fronthairs.MakePixelPerfect ();
			} else if (GameManager.Instance.characterNumber == 1) {
				fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl2/HAir");
				fronthairs.MakePixelPerfect ();
				backhairs.mainTexture = null;
			} else if (GameManager.Instance.characterNumber == 2) {
				// Only Girl3 needs her position restored here, since choosing hair moves both
				// layers to the shared 171 spot and Girl3's own hair sits at 155.
				backhairs.transform.localPosition = lastCharacterHairPositions;
				fronthairs.transform.localPosition = lastCharacterHairPositions;
				backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Hair-Back");
				backhairs.MakePixelPerfect ();
				fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/HAir");
				fronthairs.MakePixelPerfect ();
			}
		} else {
			itemToUnlock = GameManager.Instance.hairDictionary [item.name];
			if (!GameManager.Instance.hairDictionary [item.name].isLocked) {
				SoundManager.Instance.PlayButton1Sound ();
				GameManager.Instance.hairName = item.name;
				hairUsed = true;
				// Hair items share one position for every girl, which lifts Girl3's layers from y
				// 155 to 171.
				backhairs.transform.localPosition = allcharacterHairPositions;
				fronthairs.transform.localPosition = allcharacterHairPositions;
				// Hair "0" and "1" have only a front image, so the back layer is emptied. Any
				// other hair loads a matching back image from BodyItems/Hair/Back into the girl's
				// back layer.
				if (item.name == "0" || item.name == "1") {
					bodyItems [6].mainTexture = Resources.Load<Texture> ("BodyItems/Hair/Front/" + item.name);
					bodyItems [6].MakePixelPerfect ();
					backhairs.mainTexture = null;
				} else {
					bodyItems [6].mainTexture = Resources.Load<Texture> ("BodyItems/Hair/Front/" + item.name);
					bodyItems [6].MakePixelPerfect ();
					backhairs.mainTexture = Resources.Load<Texture> ("BodyItems/Hair/Back/" + item.name);
					backhairs.MakePixelPerfect ();
				}

				EmitShineNew.Instance.EmitTheParticles();
			} else {
				InAppPurchases.Instance.itemToUnlock = itemToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Hairs";
				InAppPurchases.Instance.itemToUnlockTexture = item.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}

	/// <summary>
	/// The choices already stored on GameManager.Instance are left as they are when the final scene
	/// is pushed.
	/// </summary>
	public void NextButtonClick ()
	{
		SoundManager.Instance.PlayButtonSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.FinalScene);
	}

	/// <summary>
	/// Undoes every choice: names, all seven slot textures and the hidden eyes. It then restores
	/// the girl's hair and hair position as Start does. Slot positions are not moved back, because
	/// every later equip sets its own start and target.
	/// </summary>
	public void ResetButtonClick ()
	{
		
		SoundManager.Instance.PlayTrashSound ();
		GameManager.Instance.banglesName = null;
		GameManager.Instance.dressName = null;
		GameManager.Instance.shirtName = null;
		GameManager.Instance.skirtName = null;
		GameManager.Instance.shoesName = null;
		GameManager.Instance.eyesName = null;
		GameManager.Instance.hairName = null;
		bodyItems [0].mainTexture = null;
		bodyItems [1].mainTexture = null;
		bodyItems [2].mainTexture = null;
		bodyItems [3].mainTexture = null;
		bodyItems [4].mainTexture = null;
		bodyItems [5].mainTexture = null;
		bodyItems [6].mainTexture = null;
		eyes.gameObject.SetActive (true);

		if (GameManager.Instance.characterNumber == 0) {
			backhairs.transform.localPosition = allcharacterHairPositions;
			fronthairs.transform.localPosition = allcharacterHairPositions;
			backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-back");
			backhairs.MakePixelPerfect ();
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl1/Hair-front");
			fronthairs.MakePixelPerfect ();
		} else if (GameManager.Instance.characterNumber == 1) {
			backhairs.transform.localPosition = allcharacterHairPositions;
			fronthairs.transform.localPosition = allcharacterHairPositions;
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl2/HAir");
			fronthairs.MakePixelPerfect ();
			backhairs.mainTexture = null;
		} else if (GameManager.Instance.characterNumber == 2) {
			backhairs.transform.localPosition = lastCharacterHairPositions;
			fronthairs.transform.localPosition = lastCharacterHairPositions;
			backhairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/Hair-Back");
			backhairs.MakePixelPerfect ();
			fronthairs.mainTexture = Resources.Load<Texture> ("Girls/Girl3/HAir");
			fronthairs.MakePixelPerfect ();
		}


	}
	/// <summary>
	/// Reruns all seven overlay passes, so items unlocked since Start lose their overlay. These
	/// passes never show an overlay again.
	/// </summary>
	void UpdateUIChanges()
	{
		InitializeBanglesArray ();
		InitializeDressesArray ();
		InitializeEyesArray ();
		InitializeHairArray ();
		InitializeShirtesArray ();
		InitializeShoesArray ();
		InitializeSkirtArray ();
	}
}
