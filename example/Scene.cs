using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds what the scene and the prefabs would hold, sets the inspector
// fields, and calls Awake and Start as the engine does.
public static class Scene
{
    // The gallery grid's content object with ContentLoader on it, after its Start.
    public static Transform LoadGallery()
    {
        GameObject picture = new GameObject("Picture");
        GameObject frame = new GameObject("Frame");
        frame.transform.SetParent(picture.transform);
        new GameObject("Image").transform.SetParent(frame.transform);
        // Image is parented before Lock, so Lock becomes the frame's child 1, the index that
        // Program and the gallery test read.
        GameObject lockOverlay = new GameObject("Lock");
        // The lock starts hidden, and the test expects only pictures past 47 that are not unlocked
        // to show it.
        lockOverlay.SetActive(false);
        lockOverlay.transform.SetParent(frame.transform);

        GameObject ad = new GameObject("Ad");
        new GameObject("Image").AddComponent<RawImage>().transform.SetParent(ad.transform);

        GameObject content = new GameObject("Content");
        ContentLoader loader = content.AddComponent<ContentLoader>();
        loader.PrefabReference = picture;
        loader.AdReference = ad;
        content.SendMessage("Start");
        return content.transform;
    }

    // The CustomAds object after its Start, and two ad holders, "0" and "1", each showing the ad it was handed.
    public static (CustomAds, GameObject[]) LoadAds()
    {
        GameObject adsObject = new GameObject("CustomAds");
        CustomAds ads = adsObject.AddComponent<CustomAds>();
        adsObject.SendMessage("Start");
        GameObject[] holders = new GameObject[2];
        for (int slot = 0; slot < holders.Length; slot++)
        {
            holders[slot] = new GameObject(slot.ToString());
            int nextAdId = ads.RandomAdsIndex();
            ads.DisplayAdsIndex[slot] = nextAdId;
            // A missing file leaves the texture null, which PrintHolders would then throw on. Id 3
            // loads "Promotion/3Ad", named "3Ad" as the tests compare.
            holders[slot].AddComponent<RawImage>().texture = Resources.Load("Promotion/" + nextAdId + "Ad", typeof(Texture2D)) as Texture2D;
        }
        return (ads, holders);
    }
}
