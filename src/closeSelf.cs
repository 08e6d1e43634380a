/*
 * On start, hides the Loading image and the Loading2 text by disabling their components.
 */
using UnityEngine;
using UnityEngine.UI;


public class closeSelf : MonoBehaviour {
	public GameObject Loading;
	public GameObject Loading2;

	void Start () {
		Loading.gameObject.GetComponent<Image> ().enabled = false;
		Loading2.gameObject.GetComponent<Text> ().enabled = false;
	}
}
