/*
 * Shows the player's profile picture, or a placeholder when offline or not logged in to Facebook.
 * The first instance to start becomes the static instance. OnEnable subscribes to NetworkManager's
 * picture-loaded event and OnDisable unsubscribes. ShowPicture copies InitScript's stored profile
 * picture into the image.
 */
using UnityEngine;
using UnityEngine.UI; 
using Facebook.Unity;

public class PlayerAvatar : MonoBehaviour, IAvatarLoader
{
    public static PlayerAvatar instance;
    public Image image;
    public GameObject imageRooster;
    public GameObject imageAvatar;
    void Start()
    { 
        if (PlayerAvatar.instance == null)
        {
            instance = this;
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            imageRooster.gameObject.SetActive(true);
            imageAvatar.gameObject.SetActive(false);
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                imageRooster.gameObject.SetActive(false);
                imageAvatar.gameObject.SetActive(true);
                Invoke("ShowPicture", 0.5f);
            }
            else
            {
                imageRooster.gameObject.SetActive(true);
                imageAvatar.gameObject.SetActive(false); 
            }
        }
    } 

    private void OnEnable()
    {
        NetworkManager.OnPlayerPictureLoaded += ShowPicture;

        // The delayed call shows any picture already stored without waiting for the event.
        Invoke("ShowPicture", 0.5f); 
            
    }

    private void OnDisable()
    {
        NetworkManager.OnPlayerPictureLoaded -= ShowPicture;
    }
    public void ShowPicture()
    { 
        image.sprite = InitScriptName.InitScript.profilePic; 
		image.enabled = true;
    }
}
