/*
 * Lays out a fixed pool of reward entries in a UI panel each time this component is enabled. It
 * picks which entries to show and what they say from an integer saved in PlayerPrefs under
 * "RG_number". OnEnable switches on that saved value, turns on three or four entries of
 * rewardgift1, places them in a row at y -96, writes a localized duration into entry 1 and writes
 * a multiplier label into each of the others. OpenChestGift can later hide entries 0 to 4 and show
 * one chosen entry, and OnDisable moves entries 0 to 3 back to (0, -100, 0). The methods share
 * only the rewardgift1 array, which must have elements at indexes 0 through 6, each with an Image
 * child that holds a Text child.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, so Unity calls OnEnable and OnDisable whenever the component or its
/// GameObject is toggled. The layout is therefore rebuilt from the saved value on every opening,
/// not once at startup.
/// </summary>
public class RewardGifts : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and it is filled in the Inspector. Indexes 0 to 6 are read.
    /// An array shorter than 7 throws IndexOutOfRangeException in the first case that reaches a
    /// missing index, and the entries handled before that point stay half set up. Entry 1 is the
    /// leftmost slot in every layout and is the only entry that gets a translated duration.
    /// </summary>
    public GameObject[] rewardgift1;
    void openGifts(string sit)
    {

    }


    /// <summary>
    /// Runs on every enable, so the saved value is read again and positions and labels are written
    /// again each time the panel opens. Entries named in the matching case are switched on, but
    /// none are switched off here. Any entry still active from an earlier opening, or from
    /// OpenChestGift, stays visible next to the new row.
    /// </summary>
    void OnEnable()
    {

        // Left slot x for the three-entry layouts. The other two slots come from adding 160 and
        // 320, so -160 gives a row at -160, 0 and 160, evenly centred on x 0. The four-entry cases
        // further down use literal x values and do not read this variable.
        float centergift2 = -160f;

        // PlayerPrefs.GetInt returns 0 when the key has never been saved, and 0 matches no case,
        // so nothing is switched on. Only the odd values 1 to 53 have cases. Any even, negative or
        // larger value leaves this method with no entries activated and no labels changed.
        switch (PlayerPrefs.GetInt("RG_number"))
        {

            // Three-entry layout: entry 1 at x -160 with the translation of the key "12 hrs",
            // entry 4 at x 0 and entry 6 at x 160, both labelled "x2".
            case 1:

                // The entries are switched on in the order 1, 6, 4, but the position assigned
                // below decides where each one appears, not this order.
                rewardgift1[1].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);
                rewardgift1[4].gameObject.SetActive(true);



                // Every slot in every case uses y -96; only x changes between slots.
                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(centergift2, -96f, 0);
                // The label is reached as the child named "Image" and then that child's child
                // named "Text". Transform.Find returns null when no child has that name, so the
                // chained call throws NullReferenceException and the rest of this enable's layout
                // is skipped. The duration passes through Lean.LeanLocalization.GetTranslationText
                // so it follows the current language. The "x2" and "x3" labels are written as-is.
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");


                // centergift2 + 160 = -160 + 160 = 0, the middle slot.
                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 160, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                // centergift2 + 320 = -160 + 320 = 160, the right slot.
                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 320, -96f, 0);

                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";





                break;

            // Same three slots as case 1, but entry 6 moves to the middle and entry 4 to the
            // right, the reverse of case 1. Entry 1 reads the "4 hrs" key.
            case 3:


                rewardgift1[1].gameObject.SetActive(true);  //4 sat hız x2
                rewardgift1[6].gameObject.SetActive(true);
                rewardgift1[4].gameObject.SetActive(true);



                // Entry 1 keeps x -160 in all four three-entry cases, so only the middle and right
                // slots change between them.
                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(centergift2, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");

                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 160, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 320, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";





                break;

            // Entry 3 takes the middle slot (x 0) and entry 4 sits on the right (x 160). Entry 1
            // reads "6 hrs". Both other labels are "x2".
            case 5:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat vol2
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[4].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(centergift2, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");

                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 160, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 320, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";

                break;



            // Entry 5 in the middle, entry 4 on the right, and "4 hrs" on entry 1. This is the
            // last three-entry case; every case from 9 onward shows four entries.
            case 7:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat score2
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[4].gameObject.SetActive(true);




                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(centergift2, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");


                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 160, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(centergift2 + 320, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";

                break;


            // Four-entry layout with fixed x values -174, -66, 52 and 167. The gaps are 108, 118
            // and 115. The midpoint of the two outer slots is (-174 + 167) / 2 = -3.5, so this row
            // sits slightly left of the three-entry row centred on 0. Here entry 1 reads "2 hrs",
            // followed from left to right by entries 3, 2 and 0, each labelled "x2".
            case 9:

                // Switched on in the order 1, 3, 0, 2, but placed left to right as 1, 3, 2, 0 by
                // the positions below.
                rewardgift1[1].gameObject.SetActive(true);  //2 sat vol2 + can x2
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                // Entry 1 takes the leftmost slot in every four-entry case, just as it takes x
                // -160 in the three-entry cases.
                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "4 hrs", then entries 5, 0 and 6, each labelled "x2".
            case 11:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat score2 + can
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");


                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "6 hrs", then entries 3, 2 and 6, each labelled "x2".
            case 13:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat vol+ can2
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                break;


            // Left to right: entry 1 with "4 hrs", then entries 4, 2 and 0, each labelled "x2".
            // Entry 0 is switched on last but sits in the rightmost slot at x 167.
            case 15:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat yan para+ can
                rewardgift1[4].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");


                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "2 hrs", then entries 5, 3 and 2. This is the only case
            // where every multiplier label is "x3".
            case 17:

                rewardgift1[1].gameObject.SetActive(true);  //2 sat score3 + vol3
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";


                break;


            // Left to right: entry 1 with "12 hrs", then entries 4, 2 and 6, each labelled "x2".
            case 19:

                rewardgift1[1].gameObject.SetActive(true);  //12 sat yan para + can2
                rewardgift1[4].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");

                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Same entries, slots and "x2" labels as case 19. Only the duration key differs, "10
            // hrs" here.
            case 21:

                rewardgift1[1].gameObject.SetActive(true);  //10 sat yan para + can2
                rewardgift1[4].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");



                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "8 hrs", then entries 5, 0 and 6, each labelled "x2".
            case 23:

                rewardgift1[1].gameObject.SetActive(true);  //8 sat score2 + can
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");


                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "6 hrs", then entries 3, 2 and 0, each labelled "x2". As
            // in case 9, entry 0 is switched on before entry 2 but placed to its right.
            case 25:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat vol2  + can2
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "4 hrs", then entries 4, 2 and 6, each labelled "x2".
            // Case 45 produces exactly the same row.
            case 27:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat yan para + hızlanma2
                rewardgift1[4].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");

                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";

                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "2 hrs", then entries 5, 0 and 2, each labelled "x2".
            // Case 35 produces exactly the same row.
            case 29:

                rewardgift1[1].gameObject.SetActive(true);  //2 sat skor2 + hızlanma
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");





                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "6 hrs", then entries 3, 0 and 6, each labelled "x2".
            case 31:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat vol2x2 + ses
                rewardgift1[3].gameObject.SetActive(true);

                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "12 hrs", then entries 5, 2 and 6, each labelled "x2".
            case 33:

                rewardgift1[1].gameObject.SetActive(true);  //12 sat score2 + ses
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);


                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "2 hrs", then entries 5, 0 and 2, each labelled "x2",
            // the same row as case 29.
            case 35:

                rewardgift1[1].gameObject.SetActive(true);  //2 sat score2 + ses
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "6 hrs", then entries 4, 0 and 6, each labelled "x2".
            case 37:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat yan para + ses
                rewardgift1[4].gameObject.SetActive(true);

                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");

                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "4 hrs", then entries 5, 2 and 6, each labelled "x2".
            case 39:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat score2+ hızlanma
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";
                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "10 hrs", then entries 3, 0 and 6, each labelled "x2".
            case 41:

                rewardgift1[1].gameObject.SetActive(true);  //10 sat vol2 + ses
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");



                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "8 hrs", then entries 5, 0 and 2, each labelled "x2".
            case 43:

                rewardgift1[1].gameObject.SetActive(true);  //8 sat score2 + hızlanma
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[2].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "4 hrs", then entries 4, 2 and 6, each labelled "x2",
            // the same row as case 27.
            case 45:

                rewardgift1[1].gameObject.SetActive(true);  //4 sat yan para + hızlanma
                rewardgift1[4].gameObject.SetActive(true);

                rewardgift1[2].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");

                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[2].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;

            // Left to right: entry 1 with "6 hrs", then entries 5, 0 and 6, each labelled "x2".
            case 47:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat score2 + can
                rewardgift1[5].gameObject.SetActive(true);

                rewardgift1[0].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);




                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);

                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[0].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                break;


            // Left to right: entry 1 with "2 hrs", entry 5 and entry 3 labelled "x2", and entry 6
            // labelled "x3". The same row appears again in case 53.
            case 49:

                rewardgift1[1].gameObject.SetActive(true);
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);




                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);

                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";


                break;


            // Left to right: entry 1 with "6 hrs", entries 5 and 4 labelled "x2", and entry 6 on
            // the right labelled "x3".
            case 51:

                rewardgift1[1].gameObject.SetActive(true);  //6 sat score2 + hızlanma
                rewardgift1[5].gameObject.SetActive(true);

                rewardgift1[4].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);




                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);
                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[4].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";
                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";



                break;

            // Highest value handled. Left to right: entry 1 with "2 hrs", entries 5 and 3 labelled
            // "x2", and entry 6 labelled "x3", the same row as case 49.
            case 53:

                rewardgift1[1].gameObject.SetActive(true);  //2 sat score3 +travol
                rewardgift1[5].gameObject.SetActive(true);
                rewardgift1[3].gameObject.SetActive(true);
                rewardgift1[6].gameObject.SetActive(true);



                rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, -96f, 0);

                rewardgift1[1].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");

                rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, -96f, 0);
                rewardgift1[5].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";


                rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(52f, -96f, 0);
                rewardgift1[3].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x2";



                rewardgift1[6].GetComponent<RectTransform>().localPosition = new Vector3(167f, -96f, 0);
                rewardgift1[6].transform.Find("Image").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x3";


                break;




        }


    }

    /// <summary>
    /// Can be called from other components while the panel is shown. It switches off entries 0
    /// through 4 and then switches on the entry at index openreward1. When that index is 0 to 4,
    /// the chosen entry is the only one of those five left visible. Positions and labels stay as
    /// OnEnable last set them. openreward1 outside 0 to 6, or the array's range, throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void OpenChestGift(int openreward1, int openreward2)
    {
        // The bound is the literal 5, not rewardgift1.Length. Entries 5 and 6 are not changed by
        // this loop, so if OnEnable switched them on they stay visible next to the chosen entry.
        for (int i = 0; i < 5; i++)
        {
            rewardgift1[i].gameObject.SetActive(false);

        }

        // Runs after the loop so the chosen entry ends up active even when the loop has just
        // hidden it. For example, openreward1 = 2 hides entries 0 to 4 and then shows entry 2
        // again, while entries 5 and 6 keep whatever state they had.
        rewardgift1[openreward1].gameObject.SetActive(true);


    }




    /// <summary>
    /// Runs when the component or its GameObject is disabled. It moves entries 0 to 3 back to (0,
    /// -100, 0). Entries 4 to 6 keep the positions OnEnable last gave them, and no entry's active
    /// state or label is changed here. OnEnable assigns a position to every entry it switches on,
    /// so the next layout does not depend on this reset for the entries it uses.
    /// </summary>
    void OnDisable()
    {

        rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(0f, -100, 0);
        rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0f, -100, 0);
        rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(0f, -100, 0);
        rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0f, -100, 0);

    }



    // Update is called once per frame
    void Update()
    {


    }
}
