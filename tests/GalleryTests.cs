/*
 * Loads the gallery grid and walks its children. In the first 100 positions, slots 8 and 9 of
 * every ten are ads whose textures are numbered 1 to 20, and the rest are pictures 0 to 87 in
 * order. It then checks the lock flags and GlobalValues.lastLoadedAd.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs and GlobalValues are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GalleryTests
{
    [Fact]
    public void GridHoldsThePicturesInOrderWithTwoAdsAfterEveryEightAndLocksThosePast47NotUnlocked()
    {
        // Pictures past 47 are expected to be locked unless their Unlocked key is 1, so 48 is set
        // to 0 and 50 to 1.
        PlayerPrefs.SetInt("Unlocked48", 0);
        PlayerPrefs.SetInt("Unlocked50", 1);

        Transform grid = Scene.LoadGallery();

        Assert.Equal(108, grid.childCount);
        Dictionary<string, bool> locked = new Dictionary<string, bool>();
        int picture = 0;
        int ad = 0;
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform child = grid.GetChild(i);
            // For example, child 18 is ad 3 and child 20 is picture 16; from child 100 on, every
            // child is a picture, from 80 to 87.
            if (i < 100 && i % 10 >= 8)
            {
                ad++;
                Assert.Equal("Ad", child.name);
                Assert.Equal(ad.ToString(), child.GetChild(0).GetComponent<RawImage>().texture.name);
            }
            else
            {
                Assert.Equal(picture.ToString(), child.name);
                locked[child.name] = child.GetChild(0).GetChild(1).gameObject.activeSelf;
                picture++;
            }
        }
        Assert.Equal(20, ad);
        Assert.False(locked["47"]);
        Assert.True(locked["48"]);
        Assert.False(locked["50"]);
        Assert.Equal(20, GlobalValues.lastLoadedAd);
    }
}
