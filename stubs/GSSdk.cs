// Stand-in for the GSSdk ads and analytics SDK (an ad service, not rebuilt): it logs what it was
// asked, on standard output and in log.
using System;
using System.Collections.Generic;

public class GSSdk
{
    public static GSSdk Instance = new GSSdk();
    public string supportEmail, bundleIdentifier;
    public bool bannerShown;
    public readonly List<string> log = new List<string>();

    void Asked(string what)
    {
        log.Add(what);
        Console.WriteLine("GSSdk " + what);
    }

    public void ShowBanner() { bannerShown = true; Asked("ShowBanner"); }
    public void HideBanner() { bannerShown = false; Asked("HideBanner"); }
    public void ShowSequence(int sequence) => Asked("ShowSequence " + sequence);
    public void LogScreen(string screen) => Asked("LogScreen " + screen);
}
