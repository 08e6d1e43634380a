/// <summary>
/// The level's state, read and set by the scripts of the game scene.
/// </summary>
public class GamePlay
{
    public static GamePlay Instance = new GamePlay();

    public GameState GameStatus = GameState.None;
}
