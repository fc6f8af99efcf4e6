// Stand-in for the Google Analytics plug-in: prints each hit instead of sending it.
using System;

public static class GoogleAnalytics
{
    public static void LogScreenView(string title) { Console.WriteLine("[analytics] screen " + title); }

    public static void LogEvent(string category, string action, string label, long value)
    {
        Console.WriteLine($"[analytics] event {category} / {action} / {label} / {value}");
    }
}
