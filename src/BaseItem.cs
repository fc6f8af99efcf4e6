/*
 * Shop item data (id, name, currency, price) whose lock state lives in PlayerPrefs, not in a
 * field.
 */
using UnityEngine;

public class BaseItem {

	public enum CurrencyType{
		Default,
		XP,
		Coins,
		Gems
	}

	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;

	public BaseItem(){}

	public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		this.isLocked = isLocked;
	}

	/// <summary>
	/// The value is stored under id + "_" + itemName, so the constructor sets both of those first,
	/// and a missing key reads as locked. Setting true never relocks an item that is already
	/// unlocked.
	/// </summary>
	public bool isLocked{ 
		get{
			return PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0 ? true : false;
		}
		set{
			var lockState = PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0 ? true : false;

			if(value && lockState){
				PlayerPrefs.SetString(id + "_" + itemName, "True");
			}else if(!value){
				PlayerPrefs.SetString(id + "_" + itemName, "False");
			}
		}
	}
}
