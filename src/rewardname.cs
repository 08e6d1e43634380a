using UnityEngine;
using UnityEngine.UI;

public class rewardname : MonoBehaviour
{
    private Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        text.enabled = true;
        // Integer division pairs each odd round with the next even one: RG_number 1 and 2 show
        // "Game 1", and 3 and 4 show "Game 2".
        text.text = "Game " + ((PlayerPrefs.GetInt("RG_number")+1) / 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
