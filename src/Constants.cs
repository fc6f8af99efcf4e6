/*
 * Holds the game's bundle identifier and display name as constants.
 */
using UnityEngine;

public static class Constants
{
    public const string GAME_BUNDLE_ID = "com.studio.example.dressup";
    public const string GAME_NAME = "Dress Up Girls";
}
