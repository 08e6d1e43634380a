/*
 * While enabled, forces the game status to Pause on every frame.
 */
using UnityEngine;

public class BoostShopEagle : MonoBehaviour
{
    void Update()
    {
        GamePlay.Instance.GameStatus = GameState.Pause;
    }
}
