/*
 * Lets callers wait for an animation end: OnFinishedAnimation sets a flag, and OnFinished polls it
 * each fixed update before invoking the callback.
 */
using System.Collections;
using System;
using UnityEngine;

public class BeginLeafAnimation : MonoBehaviour
{
    private bool finished;

    public void OnFinishedAnimation()
    {
        finished = true;
    }

    public void OnFinished(Action callback)
    {
        StartCoroutine(OnFinishedCoroutine(callback));
    }

    IEnumerator OnFinishedCoroutine(Action callback)
    {
        while (!finished)
            yield return new WaitForFixedUpdate();

        callback.Invoke();
    }
}
