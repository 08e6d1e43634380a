/*
 * On start, moves the object along curves from its position to targetPos, then destroys it.
 */
using UnityEngine;
using System.Collections;

public class SmoothMove1 : MonoBehaviour {

	public Vector3 targetPos;
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(StartMove());
	}
	 private IEnumerator StartMove()
	 {
        var curveX = new AnimationCurve(new Keyframe(0, transform.position.x), new Keyframe(0.5f, targetPos.x));
        var curveY = new AnimationCurve(new Keyframe(0, transform.position.y), new Keyframe(0.5f, targetPos.y));
        // This extra key makes Y drop four units below the start at time 0.2 before it rises to
        // the target Y at 0.5.
        curveY.AddKey(0.2f, transform.position.y - 4);
                
		float startTime = Time.time;
		Vector3 startPos = transform.position;
		
		float speed = Random.Range(0.4f, 0.6f);
		float distCovered = 0; 
		while(distCovered < 1)
		{
			// Speed is between 0.4 and 0.6, so the loop lasts about 1.7 to 2.5 seconds. For
			// example, a speed of 0.5 ends it after two seconds.
			distCovered = (Time.time - startTime) * speed;
			transform.position =
				new Vector3(curveX.Evaluate(distCovered),
				            curveY.Evaluate(distCovered),
				            0);
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
    }
}
