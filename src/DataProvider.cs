/*
 * Builds fixed item catalogs with one static method per category. Each call creates and returns a
 * new dictionary whose keys run from "0" upward with no gaps, and each key is also the first
 * BaseItem argument, so key "3" holds BaseItem("3", ...). Nothing is cached, so callers can change
 * a returned dictionary without affecting later calls. Apart from the key, entries in a category
 * differ only in the final bool argument: the first three pass false and the rest pass true.
 * Characters are the exception, where each entry has its own name and only "0" passes false.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no fields, so each method depends only on its own literals.
/// </summary>
public static class DataProvider
{
    /// <summary>
    /// Six entries: "0" to "2" pass false as the last argument and "3" to "5" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBanglesDictionary()
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so a new entry needs a new
        // key, and its first argument should match it to keep the key-equals-id pattern.
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Bangles", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Bangles", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Bangles", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Bangles", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Bangles", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Bangles", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }

    /// <summary>
    /// Same shape as bangles: six entries with false for "0" to "2" and true for "3" to "5".
    /// </summary>
    public static Dictionary<string, BaseItem> GetDressesDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Dress", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Dress", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Dress", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }

    /// <summary>
    /// Six entries, split false and true at key "3" like the other six-item categories.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEyesDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Eye Lense", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Eye Lense", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Eye Lense", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Eye Lense", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Eye Lense", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Eye Lense", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }

    /// <summary>
    /// Six entries with the same false and true split as bangles.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairsDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Hairs", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Hairs", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Hairs", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Hairs", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Hairs", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Hairs", BaseItem.CurrencyType.Default, 0f, true));

        return result;
    }

    /// <summary>
    /// Seven entries rather than six. The extra key "6" passes true, like "3" to "5".
    /// </summary>
    public static Dictionary<string, BaseItem> GetShirtsDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Shirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Shirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Shirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        // Because keys are consecutive, "6" being present means a count of 7 covers every key from
        // "0" to "6".
        result.Add("6", new BaseItem("6", "Shirt", BaseItem.CurrencyType.Default, 0f, true));

        return result;
    }

    /// <summary>
    /// Six entries with the false and true split at key "3".
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoesDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Shoes", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Shoes", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Shoes", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }

    /// <summary>
    /// Seven entries like shirts, with "6" added and passing true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetSkirtDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Skirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Skirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("2", new BaseItem("2", "Skirt", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("3", new BaseItem("3", "Skirt", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("4", new BaseItem("4", "Skirt", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("5", new BaseItem("5", "Skirt", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("6", new BaseItem("6", "Skirt", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }
    /// <summary>
    /// Three entries, and unlike the other categories each has its own name string. Only key "0"
    /// passes false, while "1" and "2" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCharactersDictionary()
    {
        Dictionary<string, BaseItem> result = new Dictionary<string, BaseItem>();
        result.Add("0", new BaseItem("0", "Character1", BaseItem.CurrencyType.Default, 0f, false));
        result.Add("1", new BaseItem("1", "Character2", BaseItem.CurrencyType.Default, 0f, true));
        result.Add("2", new BaseItem("2", "Character3", BaseItem.CurrencyType.Default, 0f, true));
        return result;
    }
}
