/*
 * Runs the game's scripts outside the engine. It builds the gallery and prints its children ten to
 * a line, then builds the two ad holders and treats each command-line argument as a tap on the
 * holder with that index, printing what both holders show after each tap. Last, it hooks console
 * printers to EventManager's three events and raises them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Transform grid = Scene.LoadGallery();
        Console.WriteLine("Gallery, " + grid.childCount + " children (* locked):");
        List<string> row = new List<string>();
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform child = grid.GetChild(i);
            if (child.name == "Ad")
            {
                row.Add("Ad:" + child.GetChild(0).GetComponent<RawImage>().texture.name);
            }
            else
            {
                // In the prefab that Scene builds, a picture's first child is its frame, and the
                // frame's second child is the lock overlay; an active overlay marks the picture
                // with "*".
                row.Add(child.name + (child.GetChild(0).GetChild(1).gameObject.activeSelf ? "*" : ""));
            }
            // A line is printed at ten entries or at the last child, so the 108 children the tests
            // expect give ten lines of ten and one of eight.
            if (row.Count == 10 || i == grid.childCount - 1)
            {
                Console.WriteLine("  " + string.Join(" ", row));
                row.Clear();
            }
        }
        Console.WriteLine("lastLoadedAd " + GlobalValues.lastLoadedAd);

        (CustomAds ads, GameObject[] holders) = Scene.LoadAds();
        PrintHolders("Ad holders", holders);
        foreach (string tap in args)
        {
            // Only 0 and 1 are valid taps; any other number, or text that is not a number, throws
            // here.
            ads.switchAds(holders[int.Parse(tap)]);
            PrintHolders("Tap on holder " + tap, holders);
        }

        EventManager.CorrectColor += () => Console.WriteLine("CorrectColor");
        EventManager.SingleColorComplete += key => Console.WriteLine("SingleColorComplete " + key);
        EventManager.AdAppeared += () => Console.WriteLine("AdAppeared");
        EventManager.CheckImage();
        EventManager.SingleColorCompleteEvent("red");
        EventManager.SingleColorCompleteEvent("blue");
        EventManager.adAppearedEvent();
    }

    static void PrintHolders(string title, GameObject[] holders)
    {
        // Both holders need a texture; if the asset is missing, Resources.Load leaves it null and
        // this line throws.
        Console.WriteLine(title + ": " + holders[0].GetComponent<RawImage>().texture.name + " " + holders[1].GetComponent<RawImage>().texture.name);
    }
}
