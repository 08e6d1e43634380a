/*
 * Serializable record of one life message: the friend's Facebook info, its request id and its
 * mode.
 */
#region

using PlayFab.ClientModels;
using System;

#endregion

[Serializable]
public class LifeRequest {
    public UserFacebookInfo FacebookInfo;
    public string RequestId;
    public EMessageMode RequestType;
}
