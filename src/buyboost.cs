/*
 * Button handlers that set the shared aim and switch-ball boost flags.
 */
using UnityEngine;

public class buyboost : MonoBehaviour
{
    public void buyaim()
    {
        BoostVariables.AimBoost = true;
    }

    public void buyswitchball()
    {
        BoostVariables.ExtraSwitchBallsBoost = true;
    }
}
