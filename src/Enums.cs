/// <summary>
/// The level's state, kept in GamePlay.GameStatus.
/// </summary>
public enum GameState
{
    Playing,
    Play,
    Pause,
    Win,
    GameOver,
    LevelComplete,
    GameTutorial,
    Tutorial,
    New,
    None,
    Start,
    WaitForTarget2,
    WaitAfterClose2
}

/// <summary>
/// The names are PlayerPrefs keys and child names; the value indexes BoostShop.icons and smallicons.
/// </summary>
public enum BoostType
{
    FiveBallsBoost,
    ColorBallBoost,
    FireBallBoost,
    RainbowBallBoost,
    ExtraTurnsBoost,
    AimBoost,
    ExtraSwitchBallsBoost,
    FiveBall,
    BoosterAim,
    BoosterChanger
}

/// <summary>
/// The names are tags and sprite names ("ball_" + name); None (0) means no colour, and the five basic
/// colours come first, as SetColor(int) indexes the sprites by the same number.
/// </summary>
public enum BallColor
{
    None, blue, green, red, purple, yellow,
    animal, animalMed, animalLarge, cloud, black_hole, wood, wood2, ice, ball_nimal, centerball, Cage, Chameleon,
    GiantBallBlue, GiantBallGreen, GiantBallPurple, GiantBallRed, GiantBallYellow,
    extra1Ball, extra2Ball, detract1Ball, detract2Ball, detract3Ball, unbreakable, dynamite, wallBall,
    randomChangeBlue, randomChangeGreen, randomChangeRed, randomChangePurple, randomChangeYellow,
    twinBall, eatBall, eatBallBlue, eatBallGreen, eatBallRed, eatBallPurple, eatBallYellow,
    FixedBallblue, FixedBallgreen, FixedBallpurple, FixedBallred, FixedBallyellow,
    redyellow, redblue, redgreen, redpurple, yellowblue, yellowgreen, yellowpurple, greenblue, greenpurple, purpleblue,
    keyblue, keygreen, keyred, keypurple, keyyellow,
    lline, rline, ulline, urline, dlline, drline, ivy, lava
}

/// <summary>
/// The level's goal. The value indexes TargetIcon.targets, whose index 4 is the other Rounded icon,
/// so no mode takes 4.
/// </summary>
public enum ModeGame
{
    Vertical = 0,
    Rounded = 1,
    Animals = 2,
    Normal = 3,
    ClearAll = 5,
    Key = 6,
    SpiderWeb = 7,
    Egg = 8,
    GiantBall = 9,
    Cage = 10,
    Chameleon = 11
}

public enum MissionType
{
    Score,
    Targets
}

public enum EMessageMode
{
    None,
    AskFor,
    Request,
    Receive
}

public enum AccountSaveState
{
    None,
    UpdateRequest_FirstBlock,
    UpdateRequest_NextBlock,
    UpdateRequest_RetryLastBlock,
    Success,
    Failure
}

public enum AdType
{
    Interstitial
}

/// <summary>
/// A lamp's power on a ball's first slot. FIRE, WATER, GROW and VENDA are 1..4 (they index
/// LevelData.powerups); the shop's names are aliases of them, declared after them so that ToString,
/// which ball.cs switches on, gives the upper-case names.
/// </summary>
public enum Powerups
{
    None = 0,
    NONE = 0,
    FIRE = 1,
    WATER = 2,
    GROW = 3,
    VENDA = 4,
    Bomb = FIRE,
    LineBomb = WATER,
    Line = GROW,
    V = VENDA
}

public enum PowerupsTwo { None = 0, NONE = 0, FIRE = 1, WATER = 2, GROW = 3, VENDA = 4 }

public enum PowerupsThree { None = 0, NONE = 0, FIRE = 1, WATER = 2, GROW = 3, VENDA = 4 }

public enum PowerupsFour { None = 0, NONE = 0, FIRE = 1, WATER = 2, GROW = 3, VENDA = 4 }
