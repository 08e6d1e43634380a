/*
 * When enabled while a Facebook user is logged in, loads the map scene after ten seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class gotoMap : MonoBehaviour
{
    void OnEnable()
    {
        if (FB.IsLoggedIn){
            Invoke("GotoMap", 10f);
        }
    }

    void GotoMap ()
    {
        SceneManager.LoadScene("map");
    }
}
