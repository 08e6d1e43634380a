/*
 * Shows the "coming soon" text for the player's chosen language when the scene starts. It reads
 * the saved "GameLanguage" preference and matches it to one slot of soonText. It activates only
 * that text object and puts its renderer on the "Default" sorting layer at order 7. The other
 * texts keep the state they had in the scene.
 */
using UnityEngine;

public class ComingSoon : MonoBehaviour {

	/// <summary>
	/// Each slot holds one language's text, in the switch's fixed order: 0 Turkish, 1 French, 2
	/// Spanish, 3 Japanese, 4 Portuguese, 5 Chinese, 6 Korean, 7 English, 8 German, 9 Arabic, 10
	/// Russian. A matched language whose slot is past the array's end throws
	/// IndexOutOfRangeException.
	/// </summary>
	public TextMesh[] soonText;


	// Use this for initialization
	void Start () {

		switch (PlayerPrefs.GetString ("GameLanguage")) {
		case "Turkish":
			soonText[0].gameObject.SetActive (true);
			// Within the "Default" layer, order 7 draws this text over renderers with lower
			// orders.
			soonText [0].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [0].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "French":
			soonText[1].gameObject.SetActive (true);
			soonText [1].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [1].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Spanish":
			soonText[2].gameObject.SetActive (true);
			soonText [2].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [2].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Japanese":
			soonText[3].gameObject.SetActive (true);
			soonText [3].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [3].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Portuguese":
			soonText[4].gameObject.SetActive (true);
			soonText [4].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [4].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Chinese":
			soonText[5].gameObject.SetActive (true);
			soonText [5].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [5].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Korean":
			soonText[6].gameObject.SetActive (true);
			soonText [6].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [6].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "English":
			soonText[7].gameObject.SetActive (true);
			soonText [7].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [7].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "German":
			soonText[8].gameObject.SetActive (true);
			soonText [8].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [8].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Arabic":
			soonText[9].gameObject.SetActive (true);
			soonText [9].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [9].GetComponent<Renderer>().sortingOrder = 7;
			break;
		case "Russian":
			soonText[10].gameObject.SetActive (true);
			soonText [10].GetComponent<Renderer>().sortingLayerName = "Default";
			soonText [10].GetComponent<Renderer>().sortingOrder = 7;
			break;

		// An unset or unrecognized language activates no text and leaves the scene unchanged.
		default:
			break;
		}


	}
	


}
