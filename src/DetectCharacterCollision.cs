/*
 * Tracks the shown character page as a counter and toggles the next and previous buttons so only
 * valid moves stay visible. There are three pages (0 to 2) when the third character is unlocked,
 * and two otherwise.
 */
using UnityEngine;

public class DetectCharacterCollision : MonoBehaviour {

	/// <summary>
	/// Starts at 0 and is not clamped, so a value outside the page range leaves both buttons
	/// unchanged.
	/// </summary>
	private int buttonCounter;
	public GameObject nextButtonClikced;
	public GameObject previousButtonClikced;

	// Use this for initialization
	void Start () {
		buttonCounter = 0;
	}

	public void OnNextButtonClicked(){

		buttonCounter++;

		// The flag is read from PlayerPrefs on every click. For example, with two pages, pressing
		// Next at 0 gives 1, which shows Previous and hides Next.
		if (Singleton<GameManager>.Instance.isThirdCharacter) {
			if (buttonCounter == 0) {
				previousButtonClikced.SetActive (false);
				nextButtonClikced.SetActive (true);
			}else if (buttonCounter == 1) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (true);
			}else if (buttonCounter == 2) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (false);
			}
		} else {
			if (buttonCounter == 0) {
				previousButtonClikced.SetActive (false);
				nextButtonClikced.SetActive (true);
			} else if (buttonCounter == 1) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (false);
			}

		}
	}

	public void OnPreviousButtonClicked(){

		// Steps back one page, then applies the same button table as the Next handler.
		buttonCounter--;

		if (Singleton<GameManager>.Instance.isThirdCharacter) {
			if (buttonCounter == 0) {

				previousButtonClikced.SetActive (false);
				nextButtonClikced.SetActive (true);
			}else if (buttonCounter == 1) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (true);
			}else if (buttonCounter == 2) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (false);
			}
		} else {
			if (buttonCounter == 0) {
				
				previousButtonClikced.SetActive (false);
				nextButtonClikced.SetActive (true);
			} else if (buttonCounter == 1) {
				previousButtonClikced.SetActive (true);
				nextButtonClikced.SetActive (false);
			}

		}

	}
}
