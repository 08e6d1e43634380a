/*
 * Flies its object along a dipping arc to just beside targetPos, then destroys it, adding one to
 * mainscript.Instance.TargetCounter1 whether it flies or not. Start first moves its parent under
 * "-Meshes" and only animates in the New state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmoothMove : MonoBehaviour
{
    public Vector3 targetPos;

    // Use this for initialization
    void Start()
    {
		transform.parent.SetParent(GameObject.Find("-Meshes").transform);
        if (GamePlay.Instance.GameStatus == GameState.New)
        {
            StartCoroutine(StartMove());
        }
        else
        {
            mainscript.Instance.TargetCounter1++;
        }
    }

    IEnumerator StartMove()
    {
        mainscript.Instance.TargetCounter1++;

        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, transform.position.x), new Keyframe(0.5f, targetPos.x + 0.35f));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, transform.position.y), new Keyframe(0.5f, targetPos.y + 0.3f));

        // This extra key pulls Y 4 units below the start at progress 0.2, before it rises to
        // targetPos.y + 0.3 at 0.5.
        curveY.AddKey(0.2f, transform.position.y - 4f);

        float startTime = Time.time;
        Vector3 startPos = transform.position;
        float speed = UnityEngine.Random.Range(0.4f, 0.6f);
        float distCovered = 0.0f;
        // With speed 0.5 the object arrives at progress 0.5 after 1 s. The curves then hold their
        // last key, so it rests there until 2 s, when progress reaches 1.
        while (distCovered < 1)
        {
            distCovered = (Time.time - startTime) * speed;
            transform.position = new Vector3(curveX.Evaluate(distCovered), curveY.Evaluate(distCovered), 0);
            yield return new WaitForEndOfFrame();
        }

        Destroy(gameObject);
    }
}
