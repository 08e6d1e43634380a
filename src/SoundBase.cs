/*
 * Holds the game's sound clips in fields set from outside and makes itself reachable through a
 * static Instance. On Awake, it turns Music and Sound on for a first launch, then sets the
 * required AudioSource to full or zero volume to match the Sound preference.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundBase : MonoBehaviour
{
    public static SoundBase Instance;

    public AudioClip ballComes;
    public AudioClip blackHole;
    public AudioClip boxCover;
    public AudioClip boxPopupOpen;
    public AudioClip bubble;
    public AudioClip bubbleExplosion;
    public AudioClip bubbleSingle;
    public AudioClip button;
    public AudioClip changeBall;
    public AudioClip chestBreak;
    public AudioClip close;
    public AudioClip coin;
    public AudioClip[] combo;
    public AudioClip comboJump;
    public AudioClip comboJump2;
    public AudioClip creak;
    public AudioClip dailyReward;
    public AudioClip detractBall;
    public AudioClip dynamiteAlight;
    public AudioClip dynamiteExplosion;
    public AudioClip extraBall;
    public AudioClip fallPoint;
    public AudioClip gameBorder;
    public AudioClip gameOver;
    public AudioClip gameWin;
    public AudioClip gift;
    public AudioClip handShake;
    public AudioClip iceBreak;
    public AudioClip ivy;
    public AudioClip launching;
    public AudioClip launchingBooster;
    public AudioClip lava;
    public AudioClip lineBall;
    public AudioClip luckyWheel;
    public AudioClip magic;
    public AudioClip map;
    public AudioClip monkey;
    public AudioClip outOfMoves;
    public AudioClip play;
    public AudioClip resin;
    public AudioClip screw;
    public AudioClip spider;
    public AudioClip star;
    public AudioClip starBox;
    public AudioClip starWin;
    public AudioClip twoColor;
    public AudioClip walk;
    public AudioClip winGame;
    public AudioClip wood;
    public AudioClip wood2;

    private void Awake()
    {
        Instance = this;
        // The key is read exactly as spelled. GetInt returns 0 for a missing key, so a fresh
        // install turns music and sound on. This block does not set the key.
        if (PlayerPrefs.GetInt("Lauched") == 0)
        {
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.Save();
        }

        // Volume is only ever 0 or 1, and any nonzero Sound value counts as on.
        if (PlayerPrefs.GetInt("Sound") == 0)
            Instance.GetComponent<AudioSource>().volume = 0;
        else
            Instance.GetComponent<AudioSource>().volume = 1;
    }
}
