/*
 * Shows CrossPromo 0.9 seconds after this component enables; disabling cancels a pending show and
 * hides it.
 */
using UnityEngine;

public class LateOpenCross : MonoBehaviour
{
    public GameObject CrossPromo;
    private void OnEnable()
    {
        Invoke("OpenCross", .9f);
    }
    void OpenCross()
    {
        CrossPromo.gameObject.SetActive(true);
    }
    private void OnDisable()
    {
        CancelInvoke("OpenCross");
        CrossPromo.gameObject.SetActive(false);
    }
}
