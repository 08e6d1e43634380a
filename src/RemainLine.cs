/*
 * Places a horizontal LineRenderer near the top of the view and can shorten it evenly from both
 * ends.
 */
using UnityEngine;

public class RemainLine : MonoBehaviour
{
    LineRenderer line;

    // Use this for initialization
    void Start()
    {
        line = GetComponent<LineRenderer>();

        // Only orthographic sizes 5 and 6 move the object. Any other size leaves its position as
        // it is.
        if (Camera.main.orthographicSize == 5)
            transform.position = Vector3.zero + Vector3.up * 5.8f;
        else if (Camera.main.orthographicSize == 6)
            transform.position = Vector3.zero + Vector3.up * 6.7f;
        
        line.SetPosition(0, new Vector3(-8, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8, transform.position.y, 0));
    }

    public void UpdateLine(float step)
    {
        // Each end moves inward by half of step. For example, a step of 4 draws the line from x -6
        // to x 6.
        line.SetPosition(0, new Vector3(-8 + step / 2, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8 - step / 2, transform.position.y, 0));
    }

    public void ResetLine()
    {
        line.SetPosition(0, new Vector3(-8, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8, transform.position.y, 0));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
