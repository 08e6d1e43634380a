/*
 * Hides the close button whenever this object is enabled while the saved OpenLevel value is
 * exactly 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateCloseSystem : MonoBehaviour {

    public GameObject closeBtn;


	
	void OnEnable () 
	{
        if (PlayerPrefs.GetInt("OpenLevel") == 10)
        {
            closeBtn.gameObject.SetActive(false);
        }
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
