using Lean;
using UnityEngine;

public class AutoNotification : MonoBehaviour
{
    public static AutoNotification autoNotification;
    public string title, body;

    void Awake()
    {
        autoNotification = this;
    }


    /// <summary>
    /// Schedules notification ID 1 for one minute ahead (1000 * 60 * 1 = 60000 ms), without
    /// repeating.
    /// </summary>
    public void PushAdd()
    {
        // Both strings go through Lean Localization, so they follow the current language.
        title = LeanLocalization.GetTranslationText("Here is a new life");
        body = LeanLocalization.GetTranslationText("Here is a new life. Continue popping bubbles at Farm Bubbles!");

        // Create a new Notification object
        Notification notify = new Notification("Can Bitti Mesaj", title, body);

        // You can enable the sound as follows:
        notify.EnableSound(true);

        // Not sticky, so the user can swipe it away.
        notify.SetSticky(false);

        // Send the notification to the device
        // Notification ID is 1, does not repeat, and fires after 1 minute:
        NotificationManager.ShowNotification(1, notify, 1000 * 60 * 1, -1L);
    }

}
