/*
 * Fills its own transform with content entries and ad tiles, spread over frames by a coroutine
 * started from Start. It spawns 88 entry prefabs named by index, marking entries 48 and up whose
 * unlock key is still zero, then spawns 20 ad tiles placed among them. The last tile's texture
 * name ends up in GlobalValues.lastLoadedAd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContentLoader : MonoBehaviour
{


    public GameObject[] objects;
    /// <summary>
    /// Cloned per entry; each clone needs a first child with at least two children of its own.
    /// </summary>
    public GameObject PrefabReference;
    /// <summary>
    /// Cloned per ad tile; its first child must carry a RawImage.
    /// </summary>
    public GameObject AdReference;
    // Start is called before the first frame update
    void Start()
    {
        // Stays zero until the twentieth ad tile has loaded.
        GlobalValues.lastLoadedAd = 0;
        StartCoroutine(LoadContent());
    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LoadContent()
    {
        for (int i = 0; i < 88; i++)
        {
            // Yielding before each clone creates one object per frame instead of all at once.
            yield return new WaitForEndOfFrame();
            GameObject obj = Instantiate(PrefabReference);
            obj.name = i.ToString();
            obj.transform.SetParent(transform);
            // SetParent keeps the world transform by default, so the scale is reset to one after
            // parenting.
            obj.transform.localScale = Vector3.one;

            // An absent key reads as 0, so entries 48 to 87 start marked until their key is set
            // nonzero.
            if (i > 47 && PlayerPrefs.GetInt("Unlocked" + i, 0) == 0)
            {
                Debug.Log("Unlocked" + i.ToString() + "===" + PlayerPrefs.GetInt("Unlocked" + i));
                obj.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }

        }
        yield return new WaitForEndOfFrame();

        int randomStart = Random.Range(0, 15);
        for (int i = 0; i < 20; i++)
        {

            yield return new WaitForEndOfFrame();
            GameObject obj = Instantiate(AdReference);
            obj.name = "Ad";
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one;

            // Ad i goes to 10*(i/2)+8+(i%2), e.g. i=5 gives 29; inserting in order makes every run
            // of ten children eight entries then two ads, with entries 80-87 trailing at 100-107.
            if(i == 0)
            {
                obj.transform.SetSiblingIndex(8);
            } else if (i == 1)
            {
                obj.transform.SetSiblingIndex(9);
            } else if (i == 2)
            {
                obj.transform.SetSiblingIndex(18);
            } else if (i == 3)
            {
                obj.transform.SetSiblingIndex(19);
            } else if (i == 4)
            {
                obj.transform.SetSiblingIndex(28);
            } else if (i == 5)
            {
                obj.transform.SetSiblingIndex(29);
            } else if (i == 6)
            {
                obj.transform.SetSiblingIndex(38);
            } else if (i == 7)
            {
                obj.transform.SetSiblingIndex(39);
            } else if (i == 8)
            {
                obj.transform.SetSiblingIndex(48);
            } else if (i == 9)
            {
                obj.transform.SetSiblingIndex(49);
            } else if (i == 10)
            {
                obj.transform.SetSiblingIndex(58);
            } else if (i == 11)
            {
                obj.transform.SetSiblingIndex(59);
            } else if (i == 12)
            {
                obj.transform.SetSiblingIndex(68);
            } else if (i == 13)
            {
                obj.transform.SetSiblingIndex(69);
            } else if (i == 14)
            {
                obj.transform.SetSiblingIndex(78);
            } else if (i == 15)
            {
                obj.transform.SetSiblingIndex(79);
            } else if (i == 16)
            {
                obj.transform.SetSiblingIndex(88);
            } else if (i == 17)
            {
                obj.transform.SetSiblingIndex(89);
            } else if (i == 18)
            {
                obj.transform.SetSiblingIndex(98);
            } else if (i == 19)
            {
                obj.transform.SetSiblingIndex(99);
            }
            // Ad i uses Resources texture Promotion/(i+1), so textures 1 to 20 are needed.
            obj.transform.GetChild(0).GetComponent<RawImage>().texture = Resources.Load("Promotion/" + (i + 1).ToString(), typeof(Texture2D)) as Texture2D;
            if(i == 19)
            {
                // Convert.ToInt16 throws if the texture name is not a number.
                GlobalValues.lastLoadedAd = System.Convert.ToInt16(obj.transform.GetChild(0).GetComponent<RawImage>().texture.name);
            }
        }


    }
}
