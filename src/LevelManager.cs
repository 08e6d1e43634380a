/*
 * Holds the static game-state events and starts Facebook initialisation. When enabled with a
 * logged-in Facebook session outside the scene named game, it raises OnMapFriend after half a
 * second.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public static LevelManager THIS;
    public static LevelManager Instance;
    public delegate void GameStateEvents();
    public static event GameStateEvents OnMapState, OnEnterGame, OnLevelLoaded, OnMenuPlay, OnMenuComplete, OnStartPlay, OnWin, OnLose, OnMapFriend;
    public GameObject LevelsMap;
    public bool FacebookEnable;

    public void MenuPlayEvent()
    {
        // The event is raised without a null check, so at least one OnMenuPlay subscriber must
        // exist before this is called.
        OnMenuPlay();
    }

    void Start()
    {
        THIS = this;
        FacebookEnable = true;
        if (FacebookEnable) FBLoginDeneme.THIS.CallFBInit();
    }

    void Update()
    {
    }

    private void OnEnable()
    {
        if (FB.IsLoggedIn)
        {


            if (SceneManager.GetActiveScene().name != "game")
            {
                // The call is invoked by name, so renaming MapFriendChallange silently stops it.
                Invoke("MapFriendChallange", 0.5f);
            }
            else
            {
                CancelInvoke("Fonksiyon");
            }
        }
        else
        {
            CancelInvoke("Fonksiyon");
        }

    }
    private void MapFriendChallange()
    {
        if (OnMapFriend != null) OnMapFriend();
    }
}
