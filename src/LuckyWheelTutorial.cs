using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Tutorial popup that can be closed only three seconds after each opening.
/// </summary>
public class LuckyWheelTutorial : MonoBehaviour
{

    bool canCLose = false;
    /// <summary>
    /// Each opening waits its three seconds again.
    /// </summary>
    void OnEnable()
    {
             canCLose = false;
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
