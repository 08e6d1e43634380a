using UnityEngine;

/// <summary>
/// The dialog listing the player's life requests, opened from the messages icon.
/// </summary>
public class MessagesDialog : MonoBehaviour
{
    public void OpenDialog()
    {
        gameObject.SetActive(true);
    }
}
