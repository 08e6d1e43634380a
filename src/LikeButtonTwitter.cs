/*
 * Opens the game's Twitter page on click, only while the MenuPlay panel under Canvas is hidden and
 * the main camera is at y 271 or above.
 */
using UnityEngine;

public class LikeButtonTwitter : MonoBehaviour
{
    void Start()
    {
    }

    void OnMouseDown()
    {
        if (GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.activeSelf)
        {
            
        }
        else
        {
            if (Camera.main.gameObject.transform.position.y >= 271)
            {
                Application.OpenURL("https://twitter.com/ExampleGamePage");

            }
        }
    }

    void Update()
    {
    }
}
