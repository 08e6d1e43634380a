/*
 * Button handlers that pass Facebook login and logout to FBLoginDeneme.THIS; each frame, objects
 * named FaceBook, Share or FaceBookLogout deactivate themselves while
 * LevelManager.THIS.FacebookEnable is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUIEvents : MonoBehaviour
{
    void Update()
    {
        if (this.name == "FaceBook" ||this.name == "Share" || this.name == "FaceBookLogout")
        {
            if (!LevelManager.THIS.FacebookEnable)
            {
                gameObject.SetActive(false);
            }
        }
    }
    public void FaceBookLogin()
    {
        FBLoginDeneme.THIS.CallFBLogin();
    }
    public void FaceBookLogout()
    {
        FBLoginDeneme.THIS.CallFBLogout();
    }

    public void Share()
    {
    }
}
