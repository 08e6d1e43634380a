using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameScene
{
    [Fact]
    public void AShotSnapsIntoTheGridAndPopsItsGroup()
    {
        StartLevel(2);
        Assert.Equal(15, LevelData.LimitAmount);
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.blue);
        int blue = GridBalls("blue");
        // Straight up under the bottom row's first blue pair (row 2 starts "1 1").
        Shoot(-3f, 3f);
        Settle();
        Assert.Equal(14, LevelData.LimitAmount);
        Assert.True(GridBalls("blue") < blue);
        Assert.True(mainscript.Score > 0);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RunningOutOfMovesLoses()
    {
        LoseLevel(2);
        Assert.Equal(GameState.GameOver, GamePlay.Instance.GameStatus);
        Assert.True(Open("MenuPreGameOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("lastOpenedLevel"));
    }

    [Fact]
    public void AShotThatSettlesAtTheGridsBottomLeavesTheLauncher()
    {
        StartLevel(2);
        // Red and purple, which level 2 does not hold, stacked straight up to the grid's last row.
        for (int shot = 0; shot < 11; shot++)
        {
            Loaded.GetComponent<ColorBallScript>().SetColor(shot % 2 == 0 ? BallColor.red : BallColor.purple);
            Shoot(0f, 3f);
            Settle();
            Assert.DoesNotContain(Loaded, creatorBall.Instance.GridBalls());
        }
        Assert.Equal(15 - 11, LevelData.LimitAmount);
    }

    [Fact]
    public void TwoOfAColourDoNotPop()
    {
        StartLevel(2);
        // The bottom row starts "1 1 2 2": a green shot under the first blue pair joins no green.
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.green);
        int before = creatorBall.Instance.GridBalls().Count;
        Shoot(-3f, 3f);
        Settle();
        Assert.Equal(before + 1, creatorBall.Instance.GridBalls().Count);
    }

    [Fact]
    public void BallsNoLongerHangingFallIntoThePotsWithScore()
    {
        StartLevel(2);
        // Without the top row nothing hangs from the top: the next shot lets the rest fall.
        foreach (GameObject b in Enumerable.Range(0, 11).Select(c => creatorBall.Instance.Cell(0, c).Busy).ToArray())
        {
            b.GetComponent<ball>().DestroySingle(b, 0f);
        }
        Engine.Frames(1);
        int hanging = creatorBall.Instance.GridBalls().Count;
        mainscript.Score = 0;
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.green);
        Shoot(-3f, 3f);
        Settle();
        Assert.Empty(creatorBall.Instance.GridBalls());
        Assert.True(mainscript.Score >= 200 * hanging, "score " + mainscript.Score);
    }

    [Fact]
    public void APoppingShotDropsWhatItLeavesHanging()
    {
        StartLevel(2);
        // The green group under the second pair of the top row holds the blue pair at the bottom
        // row's start: popping it lets that pair fall into the pots.
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.green);
        int before = creatorBall.Instance.GridBalls().Count;
        Shoot(-1.5f, 3f);
        Settle();
        Assert.Equal(before + 1 - 7 - 2, creatorBall.Instance.GridBalls().Count);
        Assert.Equal(7 * 10 + 2 * 200, mainscript.Score);
    }

    [Fact]
    public void ChangeSwapsTheLoadedAndTheNextBall()
    {
        StartLevel(2);
        GameObject loaded = Loaded;
        GameObject next = mainscript.Instance.boxSecond.GetComponent<Grid>().Busy;
        Assert.True(Engine.ClickButton("Main Camera/Change"));
        Assert.Same(next, Loaded);
        Assert.Same(loaded, mainscript.Instance.boxSecond.GetComponent<Grid>().Busy);
        Engine.Frames(30);
        Assert.Same(next, Loaded);
    }

    [Fact]
    public void APickupChangesTheMovesAndATwinBallTakesTheLoadedColourEverySecondShot()
    {
        StartLevel(2);
        foreach (int col in new int[] { 0, 1 })
        {
            creatorBall.Instance.Cell(2, col).Busy.GetComponent<ColorBallScript>().SetColor(BallColor.extra2Ball);
        }
        GameObject twin = creatorBall.Instance.Cell(0, 5).Busy;
        twin.GetComponent<ColorBallScript>().SetColor(BallColor.twinBall);
        Shoot(-3f, 3f);
        Settle();
        Assert.Equal(15 - 1 + 2, LevelData.LimitAmount);
        Assert.Equal("twinBall", twin.tag);
        Shoot(1.5f, 3f);
        Settle();
        Assert.Equal(Loaded.tag, twin.tag);
    }

    [Fact]
    public void AShotBouncesOffASideBorder()
    {
        StartLevel(2);
        Shoot(3.5f, -2.5f);
        Engine.Frames(8);
        GameObject shot = mainscript.Instance.newBall;
        Assert.True(shot.GetComponent<Rigidbody2D>().velocity.x > 0);
        Engine.Frames(20);
        Assert.True(shot == null || shot.GetComponent<Rigidbody2D>().velocity.x < 0 || shot.transform.position.x < 3f);
        Assert.Contains(SoundBase.Instance.gameBorder, SoundBase.Instance.GetComponent<AudioSource>().Played);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(6)]
    [InlineData(8)]
    [InlineData(9)]
    public void ATargetModeIsWonWhenItsTargetsFall(int level)
    {
        // The targets hang from the green row: a green shot at the green among them lets them fall.
        StartLevel(level);
        Assert.True(mainscript.Instance.TotalTargets > 0);
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.green);
        Shoot(0f, 3f);
        Settle();
        Assert.Equal(level + 1, PlayerPrefs.GetInt("lastOpenedLevel"));
    }
}
