/*
 * Both public methods start the same coroutine, which slides the object from where it stands to
 * the target over `duration` seconds of game time.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a ball between the launcher's slots.
/// </summary>
public class bouncer : MonoBehaviour
{
    public float duration = 0.2f;

    public void bounceToCatapult(Vector3 targetPos)
    {
        StartCoroutine(MoveTo(targetPos));
    }

    public void bounceTo(Vector3 targetPos)
    {
        StartCoroutine(MoveTo(targetPos));
    }

    IEnumerator MoveTo(Vector3 targetPos)
    {
        Vector3 start = transform.position;
        float startTime = Time.time;
        while (Time.time - startTime < duration)
        {
            // The fraction is elapsed time over `duration`. With 0.2, a frame 0.1 s in puts the
            // ball halfway.
            transform.position = Vector3.Lerp(start, targetPos, (Time.time - startTime) / duration);
            yield return null;
        }
        // The loop stops short of fraction 1, so the ball is snapped exactly onto the target. With
        // a duration of zero or less, it lands here at once.
        transform.position = targetPos;
    }
}
