/*
 * Reads a saved level number at start, adds one, and about a second later writes it under another
 * PlayerPrefs key.
 */
using UnityEngine;

public class RewardIconMove : MonoBehaviour
{
    private string level;   
    private string level2;     
    private Transform firstPos;
    private Transform lastPos;

    private float StartTime;
    private float TotalDistanceToDestination;
    public int lastOpenedLevel;

    private bool isCalled;

    private bool openMenu;
    private void Start()
    {
        // A missing key reads as 0, so the value becomes 1.
        lastOpenedLevel = PlayerPrefs.GetInt("lastOpenedLevel_rewarded") + 1;
    }
    private void Update()
    {
        if(!openMenu)
        {
            // The flag set next keeps Update from rescheduling this every frame.
            Invoke("OpenPlayMenu", 1);
            openMenu = true;
        }
    }
    private void OpenPlayMenu()
    {
        PlayerPrefs.SetInt("OpenLevel_reward", lastOpenedLevel);
        PlayerPrefs.Save();
    }
}
