/*
 * Persistent singleton holding the player's chosen outfit names, the pause state and the item
 * dictionaries loaded from DataProvider, plus a third-character flag kept in PlayerPrefs. Awake
 * keeps one tagged instance across scene loads and fills the dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

public class GameManager : Singleton<GameManager> {

	public const string THIRD_PLAYER = "THIRD_PLAYER";

	public Player player;
	public bool onUnlockCharacterClicked;

	/// <summary>
	/// Stored as 1 or 0 under THIRD_PLAYER, and a missing key reads as false.
	/// </summary>
	public bool isThirdCharacter { 
		get { 
			return PlayerPrefs.GetInt(THIRD_PLAYER, 0) == 0 ? false : true;
		}
		set {
			PlayerPrefs.SetInt(THIRD_PLAYER, value ? 1 : 0);
		}
	}

	public bool isPaused;

	public int characterNumber;

	public string banglesName;
	public string dressName;
	public string eyesName;
	public string hairName;
	public string shirtName;
	public string shoesName;
	public string skirtName;

	public bool isSoundPaused = false;


	public Dictionary<string, BaseItem> banglesDictionary;
	public Dictionary<string, BaseItem> dressDictionary;
	public Dictionary<string, BaseItem> eyesDictionary;
	public Dictionary<string, BaseItem> hairDictionary;
	public Dictionary<string, BaseItem> shirtDictionary;
	public Dictionary<string, BaseItem> shoesDictionary;
	public Dictionary<string, BaseItem> skirtsDictionary;
    public Dictionary<string, BaseItem> charactersDictionary;

	public void PauseGame()
	{
		isPaused = true;
		// A zero time scale also stalls scaled-time timers, such as Invoke delays, until
		// UnPauseGame restores it to 1.
		Time.timeScale = 0;
	}

	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
	}
		
	void Awake(){

		// When another object tagged GameManager already exists, this one destroys itself;
		// otherwise it survives scene loads.
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length > 1)
			Destroy (gameObject);
		else
			DontDestroyOnLoad (gameObject);

		Singleton<GameManager>.Instance.isSoundPaused = false;

		banglesDictionary = DataProvider.GetBanglesDictionary ();
		dressDictionary = DataProvider.GetDressesDictionary ();
		eyesDictionary = DataProvider.GetEyesDictionary ();
		hairDictionary = DataProvider.GetHairsDictionary ();
		shirtDictionary = DataProvider.GetShirtsDictionary ();
		shoesDictionary = DataProvider.GetShoesDictionary ();
		skirtsDictionary = DataProvider.GetSkirtDictionary ();
        charactersDictionary = DataProvider.GetCharactersDictionary();
    }

    public void OnDestroy()
    {
        // Sets the inherited quitting flag once no tagged GameManager remains.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
            applicationIsQuitting = true;
    }

	public void ShowMoreApps()
	{
		// Shows the more-apps page only if one is available for the default location.
		if(Chartboost.hasMoreApps(CBLocation.Default))
			Chartboost.showMoreApps(CBLocation.Default);
	}
}
