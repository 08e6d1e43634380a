/*
 * Shows a row of reward icons on a UI frame, chosen by one saved integer. Each time the frame is
 * enabled, OnEnable hides every icon in the inspector-assigned array. It then reads the integer
 * stored under "RG_number" in PlayerPrefs and applies the matching hard-coded layout. Each layout
 * turns on two to four icons, sets each one's local x offset in the row, and writes the text of
 * its child called "Label". No state is kept between enables: the row is rebuilt from PlayerPrefs
 * every time, so a new value only shows once the frame is disabled and enabled again.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean;

/// <summary>
/// As a MonoBehaviour it receives OnEnable from Unity whenever its GameObject becomes active,
/// including the first activation, and that callback is the only place the display is built.
/// </summary>
public class RewardMapFrameGifts : MonoBehaviour
{

	/// <summary>
	/// Assigned in the inspector. The switch reads indices 0 through 5, so the array needs at least
	/// six entries, or a case touching a missing index throws IndexOutOfRangeException. Every entry
	/// must be non-null because the hiding loop calls SetActive on each one. Each icon a case shows
	/// also needs a RectTransform and a direct child named "Label" carrying a UI Text, since Find
	/// or GetComponent returning null makes the following member access throw. Entries past index 5
	/// are hidden by the loop and never shown again.
	/// </summary>
	public GameObject[] rewardgift1;

	/// <summary>
	/// Runs every time the frame is enabled. It switches every icon off, then switches on, moves
	/// and relabels those of the saved step.
	/// </summary>
	void OnEnable()
	{ 	
		// Hiding everything first keeps an earlier layout from leaking into this one. The cases
		// only ever turn icons on, never off, so without this loop an icon shown for a previous
		// value would stay visible after the saved value changed. It also means an unmatched value
		// leaves the frame with no icons at all.
		foreach (GameObject gift in rewardgift1)
		{
			gift.SetActive(false);
		}

        // PlayerPrefs.GetInt returns 0 when the key has never been saved, and 0 matches no case.
        // Only the odd values 1 to 53 have layouts, 27 in all. Any even, negative or larger value
        // falls through the switch, which has no default branch, leaving every icon hidden.
        switch (PlayerPrefs.GetInt("RG_number"))
		{

			// Three-icon layout: the shown icons sit at x = -135, 0 and 135, so neighbours are 135
			// units apart with the middle one centred at 0. Left-to-right order on screen comes
			// from these x values, not from array order: here index 4 takes the middle and index 3
			// the right.
			case 1:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);

				// Assigning a whole Vector3 also sets y and z of the local position to 0, so any
				// vertical offset given to the icon in the editor is overwritten each time this
				// runs.
				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				// Index 1 is shown and placed leftmost in every case, and it is the only label
				// passed through LeanLocalization. The string given is used as the phrase name for
				// the lookup.
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("12 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				// Multiplier labels are assigned as literal text and do not go through
				// localization, so they read the same whatever language is active.
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";
			
			break;

			// Same three slots as case 1, but with indices 3 and 4 swapped: index 3 now sits in
			// the middle and index 4 on the right.
			case 3:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Two-icon layout: x = -90 and 90, a gap of 180 centred on 0. Icons 0, 2, 4 and 5 stay
			// hidden from the loop above.
			case 5:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-90f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(90f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// First case to use index 5, so a saved value of 7 fails with too short an array even
			// though earlier cases work.
			case 7:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-90f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(90f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Four-icon layout: x = -174, -66, 52 and 167. Neighbours are 108, 118 and 115 apart,
			// and the midpoint of the two ends is -3.5. Left to right the icons are 1, 3, 2, 0.
			case 9:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Icons 1, 5, 0 left to right. Cases 23 and 47 repeat this arrangement and differ only
			// in icon 1's phrase.
			case 11:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Like cases 1 and 3 in spacing, but the right-hand slot holds index 2, with index 3
			// in the middle.
			case 13:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Four-slot row with index 4 in the second slot, where case 9 has index 3. The other
			// three slots match case 9.
			case 15:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// The only case whose multiplier labels read "x3"; every other literal label in the
			// switch is "x2".
			case 17:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x3";

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x3";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x3";
			break;


			// Cases 19, 21, 27 and 45 show the same icons (1, 4, 2) at the same positions. They
			// differ only in the phrase passed for icon 1.
			case 19:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("12 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;


			// Identical to case 19 apart from icon 1's phrase.
			case 21:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Same icons and positions as case 11 (1, 5, 0 left to right); only icon 1's phrase
			// differs.
			case 23:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("8 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Same four-slot arrangement as case 9 (icons 1, 3, 2, 0 left to right); only icon 1's
			// phrase differs.
			case 25:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";

			break;

			// Same icons, positions, phrase and multipliers as case 45, so both cases produce the
			// same display. A change meant for both must be made in both.
			case 27:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Cases 29, 35 and 43 use the four-slot row with icons 1, 5, 0, 2 from left to right.
			// 29 and 35 match exactly, while 43 differs only in icon 1's phrase.
			case 29:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Cases 31 and 41 place icons 1, 3, 0 left to right and differ only in icon 1's
			// phrase. Case 37 puts index 4 in the middle instead of 3.
			case 31:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Icons 1, 5, 2 left to right; case 39 repeats this arrangement with a different
			// phrase for icon 1.
			case 33:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("12 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Identical in full to case 29, including icon 1's phrase.
			case 35:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Icons 1, 4, 0 left to right; the phrase matches case 31, but the middle icon
			// differs.
			case 37:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Shares icons and positions with case 33 (1, 5, 2); only icon 1's phrase differs.
			case 39:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Same layout as case 31 except for icon 1's phrase.
			case 41:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Same four-slot row as cases 29 and 35; only icon 1's phrase differs.
			case 43:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-174f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("8 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(-66f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(52f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(167f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Identical in full to case 27: same icons, positions, phrase and multipliers.
			case 45:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);
				rewardgift1[2].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[2].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Same icons and positions as cases 11 and 23; only icon 1's phrase differs.
			case 47:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[0].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[0].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Icons 1, 5, 3 left to right. Case 53 produces exactly the same display, so edits
			// meant for both must be repeated there.
			case 49:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";
				
			break;

			// Icons 1, 5, 4 left to right; no other case uses this combination.
			case 51:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[4].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[4].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[4].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;

			// Highest value with a layout; any saved value above 53 leaves every icon hidden.
			case 53:
				rewardgift1[1].gameObject.SetActive(true);
				rewardgift1[5].gameObject.SetActive(true);
				rewardgift1[3].gameObject.SetActive(true);

				rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-135f, 0, 0);
				rewardgift1[1].transform.Find("Label").GetComponent<Text>().text = LeanLocalization.GetTranslationText("2 hrs");

				rewardgift1[5].GetComponent<RectTransform>().localPosition = new Vector3(0f, 0, 0);
				rewardgift1[5].transform.Find("Label").GetComponent<Text>().text = "x2";

				rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(135f, 0, 0);
				rewardgift1[3].transform.Find("Label").GetComponent<Text>().text = "x2";
			break;
		}

	}




		// Update is called once per frame
		void Update () {
		
	}
}
