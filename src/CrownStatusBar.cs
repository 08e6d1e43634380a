/*
 * Hides the timer object while this bar is enabled and shows it again on disable. On first enable
 * it also widens the bar along x according to the saved crownNumber.
 */
using UnityEngine;

public class CrownStatusBar : MonoBehaviour {

    public GameObject timer;
    private bool Once;
    void OnEnable()
    {
        timer.gameObject.SetActive(false);

        // Once keeps the additive widening from stacking on re-enable. For example, count 3 adds
        // 1.64 to the x scale a single time, while 0, 1 or any other value adds nothing.
        if (Once == false)
        {
            Once = true;
            if (PlayerPrefs.GetInt("crownNumber") == 0)
            {
            } 
            else if (PlayerPrefs.GetInt("crownNumber") == 1)
            {
            } else if (PlayerPrefs.GetInt("crownNumber") == 2)
            {
                transform.localScale += new Vector3(0.77f, 0, 0);
            }
            else if (PlayerPrefs.GetInt("crownNumber") == 3)
            {
                transform.localScale += new Vector3(1.64f, 0, 0);
            } else if (PlayerPrefs.GetInt("crownNumber") == 4)
            {
                transform.localScale += new Vector3(2.49f, 0, 0);
            }
        }

    }

    void OnDisable()
    {
        timer.gameObject.SetActive(true);
    }
}
