/*
 * Deactivates its object two seconds after each time it is enabled.
 */
using UnityEngine;

public class AutoClose : MonoBehaviour {

    void OnEnable () {
        Invoke("CloseMe", 2f);
    }

    void CloseMe()
    {
        gameObject.SetActive(false);
    }
}
