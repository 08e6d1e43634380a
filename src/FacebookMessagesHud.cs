#region

using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

#endregion

/// <summary>
///     HUD element for the Facebook messages icon on the home screen
/// </summary>
public class FacebookMessagesHud : MonoBehaviour {
    #region Inspector Fields

    [SerializeField] private Text _messageCountText;
    [SerializeField] private GameObject _notificationBreadCrumb;
    [SerializeField] private AskForLivesDialog _askForLivesDialog;
    [SerializeField] private MessagesDialog _messagesDialog;

    #endregion

    #region Init

    // Sets defaults
    private void Start() {
        // Check once and also subscribe because there is a race condition when getting life requests on login from the client
        CheckRequestsForMessages();
        // Removing before adding keeps a repeated Start from subscribing twice, so one update
        // never redraws the badge twice.
        AccountManager.Instance.RequestCountUpdated -= CheckRequestsForMessages;
        AccountManager.Instance.RequestCountUpdated += CheckRequestsForMessages;
    }

    // Check for request life or give life messages
    private void CheckRequestsForMessages() {
        // Get life request count and display it if there are any
        if (_notificationBreadCrumb != null) {
            // Hidden first so that when the count text is missing the badge stays off rather than
            // keeping an old state.
            _notificationBreadCrumb.SetActive(false);
        }

        if (_messageCountText != null) {
            // Incoming asks from friends count only when their type is Request, and gifts sent to
            // the player only when Receive; e.g. 2 asks plus 1 gift shows "3".
            var requestingLifeCount = AccountManager.Instance.LifeRequests.FindAll(x => x.RequestType == EMessageMode.Request).Count;
            var givingLifeCount = AccountManager.Instance.MyLifeRequests.FindAll(x => x.RequestType == EMessageMode.Receive).Count;
            // Logged out gives empty text, and no badge.
            _messageCountText.text = Facebook.Unity.FB.IsLoggedIn ? (requestingLifeCount + givingLifeCount).ToString() : string.Empty;
            // Zero requests show neither the number nor the badge.
            var showBreadCrumb = _messageCountText.text != "0" && _messageCountText.text != string.Empty;
            if (!showBreadCrumb) {
                _messageCountText.text = string.Empty;
            }

            if (_notificationBreadCrumb != null) {
                _notificationBreadCrumb.SetActive(showBreadCrumb);
            }
        }
    }

    // Removes subscriptions
    private void OnDisable() {
        // Unsubscribes so a disabled HUD is not redrawn by count updates; re-enabling refreshes and
        // subscribes again.
        AccountManager.Instance.RequestCountUpdated -= CheckRequestsForMessages;
    }

    // Sets initial visual state
    private void OnEnable() {
        CheckRequestsForMessages();
        AccountManager.Instance.RequestCountUpdated -= CheckRequestsForMessages;
        AccountManager.Instance.RequestCountUpdated += CheckRequestsForMessages;
    }

    #endregion

    #region UI Events

    // Open the life requests for you to act on
    public void OnFacebookMessagesButtonClicked() {
        // Clicks while logged out or with no dialog assigned do nothing.
        if (Facebook.Unity.FB.IsLoggedIn && _messagesDialog != null) {
            _messagesDialog.OpenDialog();
        }
    }

    #endregion
}
