/*
 * Checks CustomAds against PlayerPrefs. With LatestAds3 set to 0, loading stores the order 0 to 79
 * under the AdsIndex keys, and the two holders show the first two entries. A tap moves the
 * holder's ad to the last slot and shows the next one, and a second load reads that stored order
 * back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomAdsTests
{
    static string Shown(GameObject holder)
    {
        return holder.GetComponent<RawImage>().texture.name;
    }

    [Fact]
    public void TapSendsTheHoldersAdToTheBackAndTheNextRunReadsTheStoredOrder()
    {
        // PlayerPrefs persists in a file between runs, so each test sets this key before loading.
        PlayerPrefs.SetInt("LatestAds3", 0);

        (CustomAds ads, GameObject[] holders) = Scene.LoadAds();

        Assert.Equal(Enumerable.Range(0, 80), Enumerable.Range(0, 80).Select(i => PlayerPrefs.GetInt("AdsIndex" + i)));
        Assert.Equal("0Ad", Shown(holders[0]));
        Assert.Equal("1Ad", Shown(holders[1]));

        ads.switchAds(holders[0]);

        Assert.Equal("2Ad", Shown(holders[0]));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsIndex79"));

        (CustomAds nextRun, GameObject[] nextHolders) = Scene.LoadAds();

        Assert.Equal("1Ad", Shown(nextHolders[0]));
        Assert.Equal("2Ad", Shown(nextHolders[1]));
        Assert.Equal(0, nextRun.AdsSequence[79]);
    }

    [Fact]
    public void RandomAdsIndexWrapsToTheHeadAfterTheLastApp()
    {
        PlayerPrefs.SetInt("LatestAds3", 0);
        (CustomAds ads, _) = Scene.LoadAds();

        // Loading already drew 0 and 1 for the holders, so the following draws give 2 to 79 and
        // then wrap to 0.
        for (int i = 2; i < 80; i++)
        {
            Assert.Equal(i, ads.RandomAdsIndex());
        }
        Assert.Equal(0, ads.RandomAdsIndex());
    }
}
