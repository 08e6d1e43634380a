/*
 * A static event tells any subscriber that the player's picture has loaded; the file also declares
 * an avatar-loader interface and several network types.
 */
using System;

/// <summary>
/// Raises OnPlayerPictureLoaded when the player's picture has arrived.
/// </summary>
public static class NetworkManager
{
    public static event Action OnPlayerPictureLoaded;

    public static void PlayerPictureLoaded()
    {
        // With no subscribers the event is null, so the check keeps the call from throwing.
        if (OnPlayerPictureLoaded != null)
        {
            OnPlayerPictureLoaded();
        }
    }
}

public interface IAvatarLoader
{
    void ShowPicture();
}

public interface ILoginManager
{
}

public class NetworkCurrencyManager
{
}

public class NetworkDataManager
{
}

public class NetworkFriendsManager
{
}
