/*
 * Tutorial popup that ignores Close for three seconds after each opening and then hides itself on
 * Close; it can also open the lucky wheel popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class LuckyWheelTutorial : MonoBehaviour
{

    bool canClose = false;
    /// <summary>
    /// Each opening waits its three seconds again.
    /// </summary>
    void OnEnable()
    {
             canClose = false;
             Invoke("AllowClose", 3);
    }

    void AllowClose()
    {
        canClose = true;
    }
    /// <summary>
    /// A Close call during the wait does nothing and is not remembered.
    /// </summary>
    public void Close()
    {
        if (canClose)
        {
            GameObject.Find("Canvas").transform.Find("LuckyWheelTutorial").gameObject.SetActive(false);
        }
    }
    public void OpenLuckyWheel()
    {
        GameObject.Find("Canvas").transform.Find("LuckyWheelPopUp").gameObject.SetActive(true);
    }
}
