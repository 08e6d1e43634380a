/*
 * Flies its object on the same dipping arc as SmoothMove, but faster, hiding the OutOfMoves panel
 * on every frame of the flight. After landing, the object's name picks how many moves there are
 * and whether they are added or removed. These moves are applied to LevelData.LimitAmount at one
 * per 0.1 s. It then clears newBall if no moves remain, resets mainscript.Instance.targetBalls and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmoothMove2 : MonoBehaviour
{

    public static SmoothMove2 Instance;
    public Vector3 targetPos;
    public int MovesCount;
    public bool detractBall;
    // Use this for initialization
    void Start()
    {
		transform.parent.SetParent(GameObject.Find("-Meshes").transform);
        StartCoroutine(StartMove());
    }

    IEnumerator StartMove()
    {
        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, transform.position.x), new Keyframe(0.5f, targetPos.x + 0.35f));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, transform.position.y), new Keyframe(0.5f, targetPos.y + 0.3f));

        curveY.AddKey(0.2f, transform.position.y - 4f);

        float startTime = Time.time;
        Vector3 startPos = transform.position;
        // A speed between 0.8 and 1.2 means arrival in about 0.42 to 0.63 s, and the loop ends
        // after 0.83 to 1.25 s.
        float speed = UnityEngine.Random.Range(0.8f, 1.2f);
        float distCovered = 0.0f;
        while (distCovered < 1)
        {
            if (GameObject.Find("Canvas").transform.Find("OutOfMoves").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("OutOfMoves").gameObject.SetActive(false);
            }

            distCovered = (Time.time - startTime) * speed;
            transform.position = new Vector3(curveX.Evaluate(distCovered), curveY.Evaluate(distCovered), 0);
            yield return new WaitForEndOfFrame();
        }
        // A name matching no case leaves MovesCount and detractBall as they were.
        switch (gameObject.name)
        {

            case "TargetBalls":
                MovesCount = 3;
                break;
            case "TargetExtra2Ball":

                MovesCount = 2;
                break;
            case "TargetExtra1Ball":

                MovesCount = 1;
                break;

            case "TargetDetract3Ball":
                MovesCount = 3;
                detractBall = true;

                break;
            case "TargetDetract2Ball":

                MovesCount = 2;
                detractBall = true;
                break;
            case "TargetDetract1Ball":

                MovesCount = 1;
                detractBall = true;
                break;
        }

        // Example: "TargetDetract2Ball" with LimitAmount 5 lowers it to 4 after 0.1 s and to 3
        // after 0.2 s.
        for (int i = 0; i < MovesCount; i++)
        {
            yield return new WaitForSeconds(0.1f);
            if (detractBall)
            {
                LevelData.LimitAmount--;

            }
            else
            {
                LevelData.LimitAmount++;
            }
        }

        // When the changes leave zero or fewer moves, the pending newBall reference is cleared.
        if (LevelData.LimitAmount <= 0)
        {
            mainscript.Instance.newBall = null;
        }
        mainscript.Instance.targetBalls = false;
        detractBall = false;
        Destroy(gameObject);
    }
}
