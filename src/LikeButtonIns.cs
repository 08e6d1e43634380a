/*
 * Opens the game's Instagram page on click, but only while the LiveShop panel under Canvas is
 * hidden and the main camera sits at y 271 or higher.
 */
using UnityEngine;

public class LikeButtonIns : MonoBehaviour
{

    public GameObject MainCam;

    void Start()
    {

    }



    void OnMouseDown()
    {
        if (GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.activeSelf)
        {
           
        }
        else
        {
            if (Camera.main.gameObject.transform.position.y >= 271)
            {
                Application.OpenURL("https://www.instagram.com/examplegamepage/");

            }
        }


    }


    // Update is called once per frame
    void Update()
    {

    }
}
