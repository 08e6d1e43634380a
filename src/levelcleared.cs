/*
 * Each time this object is enabled, it waits ten seconds and then calls
 * mainscript.Instance.destroyAllballsAllone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems; 
using UnityEngine;
using UnityEngine.UI;

public class levelcleared : MonoBehaviour
{

    private void Start()
    {
    }
    private void OnEnable()
    {
        // Deactivating the GameObject within those ten seconds stops this coroutine, so that call
        // is skipped.
        StartCoroutine(PerfectAction());
    }

    IEnumerator PerfectAction()
    {
        yield return new WaitForSeconds(10);
        mainscript.Instance.destroyAllballsAllone(); 
    }
}
