/*
 * Keeps a persisted rotation order over a fixed catalogue of store package identifiers and swaps
 * the ad shown in a RawImage holder for the next one in that order. Awake fills the catalogue;
 * Start seeds the order on first run and loads it from PlayerPrefs into AdsSequence. Each
 * switchAds call moves the replaced ad to the end of the sequence, saves the whole sequence, and
 * hands out the entry at a shared cursor that wraps around the catalogue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomAds : MonoBehaviour
{
    /// <summary>
    /// Only its Count is used here, as the length of the rotation and the number of saved AdsIndex
    /// keys.
    /// </summary>
    public List<string> appUrls = new List<string>();

    /// <summary>
    /// Static, so only the first instance created is marked to survive scene loads; later instances
    /// stay tied to their scene.
    /// </summary>
    private static bool ads_intialised = false;

    /// <summary>
    /// Maps a holder's numeric name to the ad id it currently shows; switchAds reads and overwrites
    /// the entry for that name.
    /// </summary>
    public Dictionary<int, int> DisplayAdsIndex = new Dictionary<int, int>();

    /// <summary>
    /// Ad ids in rotation order; entries from the cursor onward are handed out next, and replaced
    /// ads move to the end.
    /// </summary>
    public List<int> AdsSequence = new List<int>();

    public int adOffset = 8;

    /// <summary>
    /// Position in AdsSequence of the next ad to hand out; static, so every instance shares one
    /// cursor, and each Start resets it to 0.
    /// </summary>
    static int currentAdIndex = 0;

    private void Awake()
    {

        if (!ads_intialised)
        {
            ads_intialised = true;

            DontDestroyOnLoad(this.gameObject);
        }


        appUrls.Add("com.ixdatra.flags.voxel.pixel.art.color.by.number.sandbox.number.coloring.book");
        appUrls.Add("com.ixdatra.flags.sandbox.number.coloring.book.color.by.number.pixel.art");
        appUrls.Add("com.ixdatra.house.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.anime.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.princess.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.flower.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fidget.spinner.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.butterfly.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.christmas.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.greeitng.cards.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.owl.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fruits.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fairy.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.halloween.nails.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.halloween.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fairy.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.ships.color.by.number.coloring.book.pages");
        appUrls.Add("com.ixdatra.sports.color.by.number.coloring.book.pages");
        appUrls.Add("com.ixdatra.dolphins.color.by.number.coloring.book.pages");
        appUrls.Add("com.ixdatra.dolls.color.by.number.girls.coloring.book");
        appUrls.Add("com.ixdatra.dolls.glitter.color.by.number.girls.coloring.book");
        appUrls.Add("com.ixdatra.planes.color.by.number.adult.coloring.book");
        appUrls.Add("com.ixdatra.trains.color.by.number.coloring.book.pages");
        appUrls.Add("com.ixdatra.poly.art.glitter.number.coloring.book.color.by.number.pixel.art");
        appUrls.Add("com.alnenix.learn.to.draw.glitter.coloring.book.pages");
        appUrls.Add("com.ixdatra.dot.to.dot.connect.the.dots.coloring.book");
        appUrls.Add("com.ixdatra.adult.glitter.coloring.book.pages.mandala.flowers.animals");
        appUrls.Add("com.ixdatra.fairy.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.hair.color.by.number.adult.coloring.book");
        appUrls.Add("com.ixdatra.tattoo.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.dogs.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.japenese.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.korean.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.numbers.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.cats.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.easter.eggs.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fidget.spinner.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fashion.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.animals.glitter.color.by.number.paint.coloring.book.pages");
        appUrls.Add("com.ixdatra.flowers.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.alphabets.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.tattoo.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.nails.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.girls.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.butterfly.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.mermaid.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.christmas.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.beauty.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.cars.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.hairs.glitter.color.by.number.girls.fashion.coloring.book");
        appUrls.Add("com.ixdatra.manadala.glitter.color.by.number.paint.coloring.book.pages");
        appUrls.Add("com.ixdatra.greeitng.cards.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.owl.glitter.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.diamond.art.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.poly.art.sandbox.number.coloring.book.color.by.number.pixel.art");
        appUrls.Add("com.ixdatra.alphabets.poly.art.color.by.number.pixel.art");
        appUrls.Add("com.ixdatra.animals.poly.art.color.by.number.pixel.art");

        appUrls.Add("com.ixdatra.japanese.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.korean.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.dragons.color.by.number.sandbox.coloring.adult.coloring.book");

        appUrls.Add("com.ixdatra.paint.by.number.color.pixel.art.number");
        appUrls.Add("com.ixdatra.adult.crayon.color.by.number.paint.coloring.book.pages");
        appUrls.Add("com.ixdatra.texture.color.by.number.paint.coloring.book.pages");
        appUrls.Add("com.ixdatra.oil.paint.color.by.number.paint.coloring.book.pages");
        appUrls.Add("com.ixdatra.adult.watercolor.color.by.number.paint.coloring.book.pages");

        appUrls.Add("com.ixdatra.dress.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.dinasour.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.horse.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.nail.art.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("ccom.ixdatra.vehicles.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.beauty.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.alphabet.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.mermaid.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.animals.paint.by.number.sandbox.coloring.pixel.art.number");
        appUrls.Add("com.ixdatra.mandala.paint.by.number.sandbox.coloring.pixel.art.number");
        appUrls.Add("com.ixdatra.doodle.color.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.girls.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.fashion.paint.by.number.sandbox.coloring.adult.coloring.book");
        appUrls.Add("com.ixdatra.paint.by.number.adult.coloring.book.pages");
        appUrls.Add("com.ixdatra.cars.paint.by.number.sandbox.coloring.pixel.art.number");


        Debug.Log(appUrls.Count + " Apps");
    }



    private void Start()
    {
        // An absent LatestAds3 key reads as 0, so the starting order is written only once per
        // device and the saved order is kept afterwards.
        if (PlayerPrefs.GetInt("LatestAds3", 0) == 0)
        {
            PlayerPrefs.SetInt("LatestAds3", 1);
            ResetSequenceOfAds();
        }
        currentAdIndex = 0;
        updateAdsSequence();
    }

    void ResetSequenceOfAds()
    {
        // Writes AdsIndex i = i, giving the starting order 0, 1, 2 and so on up to Count-1.
        for (int i = 0; i < appUrls.Count; i++)
        {
            PlayerPrefs.SetInt("AdsIndex" + i, i);
        }
    }

    void updateAdsSequence()
    {
        AdsSequence.Clear();
        for (int i = 0; i < appUrls.Count; i++)
        {
            // Keys never saved fall back to their own index, so the list always ends with exactly
            // appUrls.Count entries, which setSequenceOfAds relies on.
            AdsSequence.Add(PlayerPrefs.GetInt("AdsIndex" + i, i));
        }
    }

    /// <summary>
    /// Expects Holder.name to parse as an int that is already a key of DisplayAdsIndex, and that
    /// key's ad id to be present in AdsSequence; otherwise int.Parse, the dictionary lookup or
    /// RemoveAt throws.
    /// </summary>
    public void switchAds(GameObject Holder)
    {

        // Removing an id from before the cursor shifts every later entry left by one, so the
        // cursor steps back to stay on the same next ad. Example: sequence [0,1,2,3,4], cursor 3,
        // holder shows 1 at position 1; the cursor becomes 2, the sequence becomes [0,2,3,4,1],
        // and position 2 still holds 3.
        if (AdsSequence.IndexOf(DisplayAdsIndex[int.Parse(Holder.name)]) < currentAdIndex)
        {
            currentAdIndex--;
        }

        // Must follow the cursor check, which needs the old id's position before it moves.
        swapAdsValues(DisplayAdsIndex[int.Parse(Holder.name)]);
        int nextAdId = RandomAdsIndex();
        DisplayAdsIndex[int.Parse(Holder.name)] = nextAdId;
        // Textures are loaded as Promotion/<id>Ad from Resources, e.g. id 3 loads Promotion/3Ad.
        Holder.GetComponent<RawImage>().texture = Resources.Load("Promotion/" + nextAdId + "Ad", typeof(Texture2D)) as Texture2D;


    }

    /// <summary>
    /// Picks nothing at random: it returns the entry under the cursor and advances the cursor,
    /// wrapping to 0 after the last position; with 5 entries a cursor of 4 returns AdsSequence[4]
    /// and becomes 0.
    /// </summary>
    public int RandomAdsIndex()
    {
        int nextAdId = AdsSequence[currentAdIndex];
        currentAdIndex++;
        if (currentAdIndex >= appUrls.Count)
        {
            currentAdIndex = 0;
        }
        return nextAdId;
    }


    void swapAdsValues(int old_Ad_Id)
    {
        // IndexOf returns -1 for an absent id and RemoveAt then throws; re-adding keeps the length
        // at appUrls.Count.
        AdsSequence.RemoveAt(AdsSequence.IndexOf(old_Ad_Id));
        AdsSequence.Add(old_Ad_Id);
        // Saving after every swap lets the rotation resume in this order on the next launch.
        setSequenceOfAds();
    }


    void setSequenceOfAds()
    {
        // Writes positions 0 to Count-1, which matches the sequence length because a swap removes
        // one entry and re-adds it.
        for (int i = 0; i < appUrls.Count; i++)
        {
            PlayerPrefs.SetInt("AdsIndex" + i, AdsSequence[i]);
        }
    }





}
