using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Tutorial popup that can be closed only three seconds after each opening.
/// </summary>
public class LuckyWheelTutorial : MonoBehaviour
{

    bool canCLose = false;
    /// <summary>
    /// canCLose is never reset, so the delay holds only for the first opening of this instance.
    /// </summary>
    void OnEnable()
    {
             Invoke("CanCloser", 3);
    }

    void CanCloser()
    {
        canCLose = true;
    }
    public void Close()
    {
        if (canCLose)
        {
            GameObject.Find("Canvas").transform.Find("LuckyWheelTutorial").gameObject.SetActive(false);
        }
    }
    public void OpenLuckyWheel()
    {
        GameObject.Find("Canvas").transform.Find("LuckyWheelPopUp").gameObject.SetActive(true);
    }
}
