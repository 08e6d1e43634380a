using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Looks up LiveShop and the scene name every frame but changes nothing. Canvas must contain
/// LiveShop.
/// </summary>
public class close : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.activeSelf)
        {
        }


        if (SceneManager.GetActiveScene().name != "menu")
        {
            if (SceneManager.GetActiveScene().name != "game")
            {

            }
        }
    }


}
