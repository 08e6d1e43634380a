/// <summary>
/// The Canvas/PreTutorial panel's state: rewardButton is set once the rewarded dynamite was taken.
/// </summary>
public class PreTutorial
{
    public static bool rewardButton;
}
