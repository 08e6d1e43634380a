/// <summary>
/// Log helpers.
/// </summary>
public static class LogUtil
{
    /// <summary>
    /// The value in Unity's rich-text colours: green for true, red for false.
    /// </summary>
    public static string BoolToColoredUnityString(bool value)
    {
        return value ? "<color=green>true</color>" : "<color=red>false</color>";
    }
}
