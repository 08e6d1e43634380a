using UnityEngine;

public class BigGiftBar : MonoBehaviour {
    public GameObject[] barCount;
    private int count = 0;

    void Update () {
        count = PlayerPrefs.GetInt("countDaily");

        // That many bar segments light up, the rest go dark; a count above five resets the stored
        // value to 0.
        if (count <= 5)
        {
            for (int i = 0; i < barCount.Length; i++)
            {
                barCount[i].SetActive(i < count);
            }
        }
        else
        {
            PlayerPrefs.SetInt("countDaily",0);

        }
    }

    void Start()
    {

    }

}
