#region

using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

#endregion

/// <summary>
///     The dialog listing the life requests for the player to act on: friends asking for a life, and
///     lives friends sent back
/// </summary>
public class MessagesDialog : LifeRequestDialog {
    #region UI Events

    // Shows a row for each friend asking for a life and each life a friend sent
    public void OpenDialog() {
        var requests = AccountManager.Instance.LifeRequests.FindAll(x => x.RequestType == EMessageMode.Request);
        requests.AddRange(AccountManager.Instance.MyLifeRequests.FindAll(x => x.RequestType == EMessageMode.Receive));
        ShowRows(requests);
    }

    // Sends a life for each chosen request and takes each chosen life; each answered request is deleted
    public void OnAcceptClicked() {
        foreach (var row in _shownRows) {
            if (!row.Toggle.isOn) {
                continue;
            }
            var request = row.LifeRequest;
            if (request.RequestType == EMessageMode.Request) {
                FB.AppRequest(MessageTypes.GIVE_LIFE_MESSAGE, new List<string> { request.FacebookInfo.FacebookId });
            } else {
                InitScriptName.InitScript.Instance.AddLife(1);
            }
            FB.API("/" + request.RequestId, HttpMethod.DELETE);
            request.RequestType = EMessageMode.None;
            request.RequestId = null;
        }
        AccountManager.Instance.UpdateRequestCount();
        gameObject.SetActive(false);
    }

    #endregion
}
