/// <summary>
/// Returns true only for None, Success or Failure; every other save state, including the
/// block-update states, returns false.
/// </summary>
public static class AccountSaveStateUtils
{
    public static bool CanSave(this AccountSaveState state)
    {
        switch(state)
        {
            case AccountSaveState.None:
            case AccountSaveState.Success:
            case AccountSaveState.Failure:
                return true;
        }
        return false;
    }
}
