/*
 * Slides this object from one waypoint to the next, chosen by the saved crownNumber. OnEnable
 * picks the two ends, and one second later moveCharacter stamps the start time and the gap between
 * them. From then on Update interpolates the position each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CrownStatus : MonoBehaviour {

    float StartTime = 0;
    float TotalDistanceToDestination = 0;
    Transform firstPos;
    Transform lastPos;
    public GameObject[] points;
    public float speed = 0;

    bool moving = false;

    // Use this for initialization
    void OnEnable () {
        // Counts 0 and 1 put both ends on points[0]. For counts 2 to 4, count n runs from
        // points[n-2] to points[n-1].
        if (PlayerPrefs.GetInt("crownNumber") == 0)
        {
            firstPos = points[0].gameObject.transform;
            lastPos = points[0].gameObject.transform;
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 1)
        {
            firstPos = points[0].gameObject.transform;
            lastPos = points[0].gameObject.transform;
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 2)
        {
            firstPos = points[0].gameObject.transform;
            lastPos = points[1].gameObject.transform;
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 3)
        {
            firstPos = points[1].gameObject.transform;
            lastPos = points[2].gameObject.transform;
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 4)
        {
            firstPos = points[2].gameObject.transform;
            lastPos = points[3].gameObject.transform;
        }

        Invoke ("moveCharacter", 1);
    }
	
	public void moveCharacter()
    {
        StartTime = Time.time;
        moving = true;
        TotalDistanceToDestination = Vector3.Distance(firstPos.position, lastPos.position);
    }

    void Update()
    {
        if (moving)
        {
            float TimeSpeedCovering = (Time.time - StartTime);
            // Dividing elapsed seconds by the gap gives a speed of one world unit per second, so a
            // 3-unit gap takes 3 s. Vector3.Lerp clamps the fraction at 1, which leaves the object
            // on lastPos.
            float Fraction = TimeSpeedCovering / TotalDistanceToDestination;
            transform.position = Vector3.Lerp(firstPos.position, lastPos.position, Fraction);
        }
    }
}
