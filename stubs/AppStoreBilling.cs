// Stand-in for the app store's billing: no purchase is ever paid here, so a purchase fails and a
// restore finds nothing. Only code among the tests sets it to paid. Its answer comes a frame later,
// as a store's does.
using System;
using UnityEngine;

public static class AppStoreBilling
{
    /// <summary>Whether the user has paid. Set only by the tests.</summary>
    internal static bool paid;

    public static void Purchase(string productId, Action<bool> onAnswer) { Answer("purchase", productId, onAnswer); }

    public static void Restore(string productId, Action<bool> onAnswer) { Answer("restore", productId, onAnswer); }

    private static void Answer(string what, string productId, Action<bool> onAnswer)
    {
        bool owned = paid;
        Engine.Later(() =>
        {
            Console.WriteLine($"[store] {what} {productId}: {(owned ? "paid" : "not paid")}");
            onAnswer(owned);
        });
    }
}
