using UnityEngine;

public class LikeButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        // OnMouseDown needs a collider on this object. A tap counts only when the camera is at y
        // 271 or above.
        if (Camera.main.gameObject.transform.position.y >= 271)
        {
            Application.OpenURL("https://www.facebook.com/ExampleGamePage");
        }
    }
}
