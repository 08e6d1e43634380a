/// <summary>
/// Flags of the aim and switch boosts chosen for the next level.
/// </summary>
public static class BoostVariables
{
    public static bool AimBoost;
    public static bool ExtraSwitchBallsBoost;

    public static void resetAim()
    {
        AimBoost = false;
    }

    public static void resetChange()
    {
        ExtraSwitchBallsBoost = false;
    }
}
