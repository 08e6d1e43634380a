/*
 * Lists the login states and adds a CanLogin extension telling which of them still allow a login
 * attempt.
 */
using UnityEngine;

public enum AccountLoginState
{
    None,
    Step1_UserLogin,
    Step2_RetriveUserData,
    LoginFailed,
    LoggedIn,
    Step3_LogOutState,
};

public static class AccountLoginStateUtils
{
    public static bool CanLogin(
        this AccountLoginState loginState
    )
    {
        switch(loginState)
        {
            case AccountLoginState.None:
            case AccountLoginState.Step1_UserLogin:
            case AccountLoginState.Step2_RetriveUserData:
            case AccountLoginState.LoginFailed:
                return true;
        }

        // LoggedIn, Step3_LogOutState and any cast integer outside the enum reach here.
        return false;
    }
}
