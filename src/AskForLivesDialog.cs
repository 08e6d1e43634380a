#region

using Facebook.Unity;
using UnityEngine;

#endregion

/// <summary>
///     The dialog for asking friends for lives: it lists the friends who play, and asks the chosen
///     ones for a life
/// </summary>
public class AskForLivesDialog : LifeRequestDialog {
    #region UI Events

    // Shows a row for each friend; clicks while logged out do nothing
    public void OpenDialog() {
        if (!FB.IsLoggedIn) {
            return;
        }
        ShowRows(AccountManager.Instance.MyLifeRequests);
    }

    // Asks the chosen friends for a life, keeping the request so that their answer is taken as a life received
    public void OnAskClicked() {
        var friendIds = _shownRows.FindAll(x => x.Toggle.isOn).ConvertAll(x => x.LifeRequest.FacebookInfo.FacebookId);
        FB.AppRequest(MessageTypes.REQUEST_LIFE_MESSAGE, friendIds, callback: result => {
            if (!string.IsNullOrEmpty(result.Error)) {
                return;
            }
            var requestData = AccountManager.Instance.GetLocalRequests();
            foreach (var friendId in friendIds) {
                requestData[friendId] = result.RequestID;
                var request = AccountManager.Instance.MyLifeRequests.Find(x => x.FacebookInfo.FacebookId == friendId);
                // A life this friend has sent stays to be taken
                if (request.RequestType != EMessageMode.Receive) {
                    request.RequestType = EMessageMode.AskFor;
                    request.RequestId = result.RequestID;
                }
            }
            AccountManager.Instance.SetLocalRequests(requestData);
        });
        gameObject.SetActive(false);
    }

    #endregion
}
