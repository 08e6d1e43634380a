/*
 * Runs one coloured power-up lamp. The lamp charges as balls of its colour are destroyed. When
 * clicked, it either opens the power-up shop or hands its power to mainscript for the ball sitting
 * in the catapult. Fill listens to the ball OnDestroy event while the lamp is enabled; reaching
 * full lights the lamp and may start TutorialOpen for a level's tutorial step. OnClick works on
 * the catapult ball that Update keeps in activeBall, and when the lamp is full it runs FlyToTarget
 * and then ApplyPower, which fills the ball's first empty power slot and empties the lamp. Fill,
 * TutorialOpen and OnClick share tutorial progress through PlayerPrefs integer keys, checked
 * against mainscript.Instance.currentLevel, and each advances those keys in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Lamps are told apart by their GameObject name ("RedLamp", "BlueLamp", "GreenLamp",
/// "YellowLamp"). Start, Fill and OnClick all switch on that name. An object with any other name
/// gets no powers assigned in Start, fires no tutorials in Fill and ignores clicks while playing.
/// </summary>
public class Lamp : MonoBehaviour
{
    public static Lamp Instance;

    /// <summary>
    /// The lamp's charge, kept in the image's fillAmount from 0 (empty) to 1 (full). Every "full"
    /// test in this class compares it to exactly 1. The same image's transform is the starting
    /// point read by FlyToTarget, and its local position is reset there.
    /// </summary>
    public Image fillRect;

    /// <summary>
    /// Must be set in the inspector to a real colour. Fill compares it with the colour of each
    /// destroyed ball, and Start logs an error when it is left at None.
    /// </summary>
    public BallColor colorLamp = 0;

    /// <summary>
    /// Switched on when the lamp becomes full (in Fill and every frame in Update) and off when the
    /// charge is spent in OnClick.
    /// </summary>
    public GameObject light;

    /// <summary>
    /// One power value per ball slot. ApplyPower uses whichever matches the first empty slot on the
    /// catapult ball, and Update indexes LevelData.powerups with this first one.
    /// </summary>
    public Powerups powerup;
    public PowerupsTwo powerup2;
    public PowerupsThree powerup3;
    public PowerupsFour powerup4;

    public Animator anim;

    public GameObject lightningEffect;

    /// <summary>
    /// Update keeps exactly one of these two visible: plus while the lamp is not full, use when it
    /// is full.
    /// </summary>
    public GameObject plusButton;
    public GameObject useButton;

    /// <summary>
    /// Label on the use button. Update sets it to the localized "USE" or "MERGE" text depending on
    /// whether the catapult ball already has a first power.
    /// </summary>
    public Text buttonText;

    /// <summary>
    /// Source of the OnDestroy event that OnEnable and OnDisable subscribe Fill to.
    /// </summary>
    public ball ball;
    /// <summary>
    /// The ball currently held by the boxCatapult Grid (its Busy object). Update refreshes it
    /// during play, and the click paths read its four power slots through the ball component.
    /// </summary>
    public GameObject activeBall;

    /// <summary>
    /// Set to colorLamp in OnClick just before ApplyPower runs. ApplyPower only acts when it still
    /// equals colorLamp.
    /// </summary>
    private BallColor clickedLampColor;

    private void Start()
    {
        #region Set lamp
        // Picks this lamp's power for all four slot enums from the object name, so one prefab can
        // serve every colour. An unmatched name keeps whatever the inspector holds.
        switch (gameObject.name)
        {
            case "RedLamp":
                powerup = Powerups.FIRE;
                powerup2 = PowerupsTwo.FIRE;
                powerup3 = PowerupsThree.FIRE;
                powerup4 = PowerupsFour.FIRE;
                break;
            case "BlueLamp":
                powerup = Powerups.WATER;
                powerup2 = PowerupsTwo.WATER;
                powerup3 = PowerupsThree.WATER;
                powerup4 = PowerupsFour.WATER;
                break;
            case "GreenLamp":
                powerup = Powerups.GROW;
                powerup2 = PowerupsTwo.GROW;
                powerup3 = PowerupsThree.GROW;
                powerup4 = PowerupsFour.GROW;
                break;
            case "YellowLamp":
                powerup = Powerups.VENDA;
                powerup2 = PowerupsTwo.VENDA;
                powerup3 = PowerupsThree.VENDA;
                powerup4 = PowerupsFour.VENDA;
                break;
            default:
                break;
        }


        // Every lamp starts the level empty, whatever value the image was saved with.
        fillRect.fillAmount = 0;

        // A lamp without a colour can never match a destroyed ball in Fill, so it would never
        // charge; the error makes the setup mistake visible.
        if (colorLamp == BallColor.None)
        {
            Debug.LogError("lamp's color not defined");
            return;
        }
        #endregion
    }

    
    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable ties charging to the lamp being active.
        // A lamp that Update hides stops collecting charge, and a disabled lamp leaves no handler
        // behind.
        ball.OnDestroy += Fill;
    }

    private void OnDisable()
    {
        ball.OnDestroy -= Fill;
    }

    /// <summary>
    /// Topa bakarak lambanın dolması
    /// </summary>
    /// <param name="color"></param>
    private void Fill(BallColor color)
    {
        // Only balls of this lamp's colour count. A destroyed ball of another colour leaves the
        // charge unchanged.
        if (colorLamp == color)
        {
            // Once full, further matching balls are ignored until OnClick spends the charge and
            // ApplyPower resets it to 0.
            if (fillRect.fillAmount < 1)
            {
                // Each matching ball adds 0.05, so about twenty matching balls take an empty lamp
                // to full. Unity's Image keeps fillAmount within 0 to 1.
                fillRect.fillAmount += 0.05f;

                // Runs only on the step that reaches full, so the animation, light and tutorial
                // check fire once per charge from this path.
                if (fillRect.fillAmount == 1)
                {
                    anim.SetTrigger("Play");
                    light.SetActive(true);

                    // On a lamp's tutorial level, filling it for the first time opens that power's
                    // tutorial. Example: on level 11 with FireTutorial at 2, the red lamp filling
                    // starts TutorialOpen("Red", true), which after one second shows the tutorial
                    // and sets FireTutorial to 3.
                    switch (gameObject.name)
                    {
                        case "RedLamp":
                            if (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt("FireTutorial") == 2)
                            {
                                StartCoroutine(TutorialOpen("Red", true));
                            }
                            break;
                        case "BlueLamp":
                            if (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") == 2)
                            {
                                StartCoroutine(TutorialOpen("Blue", true));
                            }
                            break;
                        case "GreenLamp":
                            if (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") == 2)
                            {
                                StartCoroutine(TutorialOpen("Green", true));
                            }
                            break;
                        case "YellowLamp":
                            // The yellow lamp also drives three combine tutorials, on levels 10,
                            // 17 and 20. Each is chosen only while its combine key is still 0, and
                            // at most one branch runs because these are chained else-ifs.
                            if (mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") == 2)
                            {
                                StartCoroutine(TutorialOpen("Yellow", true));
                            }
                            else if (mainscript.Instance.currentLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 0)
                            {
                                StartCoroutine(TutorialOpen("Yellow2", false));
                            }
                            else if (mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 0)
                            {
                                StartCoroutine(TutorialOpen("Yellow3", false));
                            }
                            else if (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 0)
                            {
                                StartCoroutine(TutorialOpen("Yellow4", false));
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the in-game tutorial panel after a short delay and records progress in PlayerPrefs.
    /// With waiting true it handles the first use of a single power: it waits one second and moves
    /// that power's tutorial key to 3, the value OnClick's tutorial branch then looks for. With
    /// waiting false it handles combine tutorials: it waits half a second and sets the combine key
    /// to 1 before showing the panel.
    /// </summary>
    public IEnumerator TutorialOpen(string lampName, bool waiting)
    {

        if (waiting)
        {
            // The delay lets the lamp's "Play" animation and light show before the panel covers
            // the screen.
            yield return new WaitForSeconds(1);

            // A name with no case here passes the delay without showing anything or changing any
            // key.
            switch (lampName)
            {
                case "Red":
                    {
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                        PlayerPrefs.SetInt("FireTutorial", 3);
                    }
                    break;
                case "Blue":
                    {
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                        PlayerPrefs.SetInt("WaterTutorial", 3);
                    }
                    break;
                case "Green":
                    {
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GrowTutorial", 3);
                    }
                    break;
                case "Yellow":
                    {
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                        PlayerPrefs.SetInt("VendaTutorial", 3);
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Shorter delay than the single-power tutorials. Here the key is written before the
            // panel is activated, the reverse of the order above.
            yield return new WaitForSeconds(0.5f);

            switch (lampName)
            {
                case "Red2":
                    {
                        PlayerPrefs.SetInt("FireWaterCombine", 1);
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                    }
                    break;
                case "Yellow2":
                    {
                        PlayerPrefs.SetInt("VendaGrowCombine", 1);
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                    }
                    break;
                case "Yellow3":
                    {
                        PlayerPrefs.SetInt("VendaGrowWaterCombine", 1);
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                    }
                    break;
                case "Yellow4":
                    {
                        PlayerPrefs.SetInt("PowerupsCombine", 1);
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Lambaya tıklanınca yapılan çıkartmalar (tutorial açma, powerupı akıtma vs.)
    /// </summary>
    public void OnClick()
    {

        // Blocks lamp clicks on tutorial levels until the matching tutorial has reached the stage
        // where clicks are handled. Example: on level 11, clicks are refused while FireTutorial is
        // 2 or less, so the player cannot use fire before Fill and TutorialOpen have raised it to
        // 3. The buy tutorials on levels 6, 8, 12 and 15 block while their key is 1 or less.
        if (
            (mainscript.Instance.currentLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 0) ||
            (mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 0) ||
            (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 0) ||
            (mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") <= 2) ||
            (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") <= 2) ||
            (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt("FireTutorial") <= 2) ||
            (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") <= 2) ||
            (mainscript.Instance.currentLevel == 6 && PlayerPrefs.GetInt("VendaBuyTutorial") <= 1) ||
            (mainscript.Instance.currentLevel == 8 && PlayerPrefs.GetInt("GrowBuyTutorial") <= 1) ||
            (mainscript.Instance.currentLevel == 12 && PlayerPrefs.GetInt("FireBuyTutorial") <= 1) ||
            (mainscript.Instance.currentLevel == 15 && PlayerPrefs.GetInt("WaterBuyTutorial") <= 1)
            )
        {
            Debug.LogError("Geri Dön POWERUPS");
            return;
        }

        // Normal play. Any other state falls to the tutorial handling below, which itself acts
        // only in GameState.GameTutorial.
        if (GamePlay.Instance.GameStatus == GameState.Playing)
        {
            // Recorded before the switch so ApplyPower's colour check passes for this lamp.
            clickedLampColor = colorLamp;
            switch (gameObject.name)
            {
                case "RedLamp":
                    {
                        // The click does nothing unless the catapult holds an object whose tag is
                        // not "Ball".
                        if (activeBall != null && activeBall.tag != "Ball") //SADECE TOP SEÇİLİYSE CALISSIN
                        {
                            // A ball that already carries this lamp's power in any of its four
                            // slots cannot take it again. Example: a ball with FIRE in its second
                            // slot ignores the red lamp.
                            if (activeBall.GetComponent<ball>().PowerUp != Powerups.FIRE && activeBall.GetComponent<ball>().PowerUp2 != PowerupsTwo.FIRE && activeBall.GetComponent<ball>().PowerUp3 != PowerupsThree.FIRE && activeBall.GetComponent<ball>().PowerUp4 != PowerupsFour.FIRE)
                            {
                                // Not full: the click offers the power for purchase instead of
                                // using it.
                                if (fillRect.fillAmount < 1 && GamePlay.Instance.GameStatus == GameState.Playing)
                                {
                                    // The shop opens only if the ball has at least one empty slot.
                                    // A ball with all four slots filled gets no response.
                                    if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                                    {
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                                        // Hands this lamp's power to the PowerupsShop panel found
                                        // under the "Canvas" object.
                                        GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                                    }
                                }
                                else
                                {
                                    // Full lamp and a free slot on the ball: spend the charge.
                                    if (fillRect.fillAmount == 1 && GamePlay.Instance.GameStatus == GameState.Playing &&
                                        (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None))
                                    {
                                        // Order matters. FlyToTarget is started before ApplyPower,
                                        // and ApplyPower needs fillAmount still at 1; it then
                                        // resets the charge to 0.
                                        light.SetActive(false);
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                                        StartCoroutine(FlyToTarget());
                                        ApplyPower();
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Same flow as the red lamp, with WATER as the power that must not already be on
                // the ball.
                case "BlueLamp":
                    {
                        if (activeBall != null && activeBall.tag != "Ball") //SADECE TOP SEÇİLİYSE CALISSIN
                        {
                            if (activeBall.GetComponent<ball>().PowerUp != Powerups.WATER && activeBall.GetComponent<ball>().PowerUp2 != PowerupsTwo.WATER && activeBall.GetComponent<ball>().PowerUp3 != PowerupsThree.WATER && activeBall.GetComponent<ball>().PowerUp4 != PowerupsFour.WATER)
                            {
                                if (fillRect.fillAmount < 1 && GamePlay.Instance.GameStatus == GameState.Playing)
                                {
                                    if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                                    {
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                                        GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                                    }
                                }
                                else


                                {
                                    if (fillRect.fillAmount == 1 && GamePlay.Instance.GameStatus == GameState.Playing &&
                                        (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None))
                                    {
                                        light.SetActive(false);
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                                        StartCoroutine(FlyToTarget());
                                        ApplyPower();
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Same flow as the red lamp, with GROW as the power that must not already be on
                // the ball.
                case "GreenLamp":
                    {
                        if (activeBall != null && activeBall.tag != "Ball") //SADECE TOP SEÇİLİYSE CALISSIN
                        {
                            if (activeBall.GetComponent<ball>().PowerUp != Powerups.GROW && activeBall.GetComponent<ball>().PowerUp2 != PowerupsTwo.GROW && activeBall.GetComponent<ball>().PowerUp3 != PowerupsThree.GROW && activeBall.GetComponent<ball>().PowerUp4 != PowerupsFour.GROW)
                            {
                                if (fillRect.fillAmount < 1 && GamePlay.Instance.GameStatus == GameState.Playing)
                                {
                                    if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                                    {
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                                        GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                                    }
                                }
                                else


                                {
                                    if (fillRect.fillAmount == 1 && GamePlay.Instance.GameStatus == GameState.Playing &&
                                        (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None))
                                    {
                                        light.SetActive(false);
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                                        StartCoroutine(FlyToTarget());
                                        ApplyPower();
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Same flow as the red lamp, with VENDA as the power that must not already be on
                // the ball.
                case "YellowLamp":
                    {
                        if (activeBall != null && activeBall.tag != "Ball") //SADECE TOP SEÇİLİYSE CALISSIN
                        {
                            if (activeBall.GetComponent<ball>().PowerUp != Powerups.VENDA && activeBall.GetComponent<ball>().PowerUp2 != PowerupsTwo.VENDA && activeBall.GetComponent<ball>().PowerUp3 != PowerupsThree.VENDA && activeBall.GetComponent<ball>().PowerUp4 != PowerupsFour.VENDA)
                            {
                                if (fillRect.fillAmount < 1 && GamePlay.Instance.GameStatus == GameState.Playing)
                                {
                                    if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                                    {
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                                        GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                                    }
                                }
                                else


                                {
                                    if (fillRect.fillAmount == 1 && GamePlay.Instance.GameStatus == GameState.Playing &&
                                        (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                                        activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                                        activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                                        activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None))
                                    {
                                        light.SetActive(false);
                                        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                                        StartCoroutine(FlyToTarget());
                                        ApplyPower();
                                    }
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        else //Tutorial ise tıklamayı anlayacak kodlar
        {
            // Full lamp during a tutorial. Unlike the play path, there is no colour switch and no
            // check for the same power already on the ball; the only condition is that the ball
            // has an empty slot.
            if (fillRect.fillAmount == 1 && GamePlay.Instance.GameStatus == GameState.GameTutorial)
            {
                if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                    activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                    activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                    activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                {
                    Debug.LogError("fillAmount");
                    // Set here as well, because ApplyPower at the end of this block requires it to
                    // match colorLamp.
                    clickedLampColor = colorLamp;

                    // The else-if chain advances at most one tutorial step per click. Example: on
                    // level 10, a click with VendaGrowCombine at 2 swaps mask 7 for mask 8 and
                    // sets the key to 3. The branch that checks for 3 is not reached in that same
                    // call, so it takes a second click to close the tutorial and set the key to 4.
                    if (mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;
                        // Ends the single-power tutorial on the first use: play resumes through
                        // GameTutorial, the panel hides and the key moves from 3 to 4, past both
                        // the Fill trigger and this branch.
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.gameObject.SetActive(false);
                        PlayerPrefs.SetInt("VendaTutorial", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") == 3)
                    {
                        // The grow tutorial does not just close. It hides mask 5 and the mask,
                        // shows target tutorial 2 and starts GameTutorial's TargetClose coroutine
                        // before recording step 4.
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[5].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().Mask.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().Target.SetActive(true);
                        tutorialObject.GetComponent<GameTutorial>().TargetTutorial[2].SetActive(true);
                        StartCoroutine(tutorialObject.GetComponent<GameTutorial>().TargetClose());
                        PlayerPrefs.SetInt("GrowTutorial", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 2)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[7].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[8].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("VendaGrowCombine", 3);
                    }
                    else if (mainscript.Instance.currentLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[8].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.SetActive(false);

                        PlayerPrefs.SetInt("VendaGrowCombine", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt("FireTutorial") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.gameObject.SetActive(false);
                        PlayerPrefs.SetInt("FireTutorial", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.gameObject.SetActive(false);
                        PlayerPrefs.SetInt("WaterTutorial", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 2)
                    {
                        // Level 17 takes three clicks: masks 18, 19 and 20 are shown in turn as
                        // VendaGrowWaterCombine goes from 2 to 5, and only the last click resumes
                        // play and hides the panel.
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[18].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[19].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("VendaGrowWaterCombine", 3);
                    }
                    else if (mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[19].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[20].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("VendaGrowWaterCombine", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 4)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[20].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.SetActive(false);
                        PlayerPrefs.SetInt("VendaGrowWaterCombine", 5);
                    }
                    else if (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 2)
                    {
                        // Level 20 takes four clicks: masks 23 to 26 step through as
                        // PowerupsCombine goes from 2 to 6, and only the last click resumes play.
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[23].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[24].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("PowerupsCombine", 3);
                    }
                    else if (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 3)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[24].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[25].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("PowerupsCombine", 4);
                    }
                    else if (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 4)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[25].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[26].gameObject.SetActive(true);

                        PlayerPrefs.SetInt("PowerupsCombine", 5);
                    }
                    else if (mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 5)
                    {
                        GameObject tutorialObject = GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject;

                        tutorialObject.GetComponent<GameTutorial>().MaskTutorial[26].gameObject.SetActive(false);
                        tutorialObject.GetComponent<GameTutorial>().GameStatusPlaying();
                        tutorialObject.SetActive(false);

                        PlayerPrefs.SetInt("PowerupsCombine", 6);
                    }

                    // Whatever tutorial step ran above, and even when none matched, a full lamp is
                    // spent exactly as in normal play.
                    light.SetActive(false);
                    SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                    StartCoroutine(FlyToTarget());
                    ApplyPower();
                }
            }
            else if (fillRect.fillAmount < 1 && GamePlay.Instance.GameStatus == GameState.GameTutorial)
            {
                if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                    activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                    activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                    activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                {
                    clickedLampColor = colorLamp;

                    // These are separate ifs, not else-ifs, but each requires a different level,
                    // so at most one runs per click.
                    if (mainscript.Instance.currentLevel == 6 && PlayerPrefs.GetInt("VendaBuyTutorial") == 2)
                    {
                        // Repeats the free-slot test from the enclosing block, so it always passes
                        // here and the shop always opens.
                        if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                            activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                            activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                            activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                        {
                            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                            GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                        }

                        // Resumes play and hides the tutorial panel right after opening the shop.
                        // The buy tutorial keys are read here but not changed.
                        GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().GameStatusPlaying();
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(false);
                    }
                    if (mainscript.Instance.currentLevel == 8 && PlayerPrefs.GetInt("GrowBuyTutorial") == 2)
                    {
                        if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                            activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                            activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                            activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                        {
                            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                            GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                        }

                        GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().GameStatusPlaying();
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(false);
                    }
                    if (mainscript.Instance.currentLevel == 12 && PlayerPrefs.GetInt("FireBuyTutorial") == 2)
                    {
                        if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                            activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                            activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                            activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                        {
                            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                            GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                        }

                        GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().GameStatusPlaying();
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(false);
                    }
                    if (mainscript.Instance.currentLevel == 15 && PlayerPrefs.GetInt("WaterBuyTutorial") == 2)
                    {
                        if (activeBall.GetComponent<ball>().PowerUp == Powerups.None ||
                            activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None ||
                            activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None ||
                            activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
                        {
                            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                            GameObject.Find("Canvas").transform.Find("PowerupsShop").gameObject.GetComponent<PowerupsShop>().SetBoost(powerup);
                        }

                        GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().GameStatusPlaying();
                        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives the lamp's power to the catapult ball and empties the lamp. It acts only with a ball
    /// present, a full lamp, and clickedLampColor matching this lamp.
    /// </summary>
    void ApplyPower()
    {
        if (activeBall != null && fillRect.fillAmount == 1 && colorLamp == clickedLampColor)
        {
            // Outside tutorials, play pauses for 1.5 seconds, the same length as FlyToTarget's
            // wait, before StatusChange sets it back to Playing. In a tutorial the state is left
            // alone, because the tutorial code resumes play through GameStatusPlaying.
            if (GamePlay.Instance.GameStatus != GameState.GameTutorial)
            {
                GamePlay.Instance.GameStatus = GameState.Pause;
                Invoke("StatusChange", 1.5f);
            }

            // Fills the first empty slot in order PowerUp, PowerUp2, PowerUp3, PowerUp4, using the
            // matching enum field. Example: a ball with the first slot taken and the second empty
            // gets SetPower2(powerup2). If all four slots are taken, no SetPower call is made, but
            // the charge is still cleared below.
            if (activeBall.GetComponent<ball>().PowerUp == Powerups.None)
            {
                mainscript.Instance.SetPower(powerup);
            }
            else if (activeBall.GetComponent<ball>().PowerUp2 == PowerupsTwo.None)
            {
                mainscript.Instance.SetPower2(powerup2);
            }
            else if (activeBall.GetComponent<ball>().PowerUp3 == PowerupsThree.None)
            {
                mainscript.Instance.SetPower3(powerup3);
            }
            else if (activeBall.GetComponent<ball>().PowerUp4 == PowerupsFour.None)
            {
                mainscript.Instance.SetPower4(powerup4);
            }

            // Spending the charge takes the lamp back to empty. On the next frame Update swaps
            // back to the plus button.
            fillRect.fillAmount = 0;
        }
    }

    /// <summary>
    /// Called by name through Invoke from ApplyPower. It sets Playing unconditionally, whatever
    /// state the game reached during the 1.5-second pause.
    /// </summary>
    void StatusChange()
    {
        GamePlay.Instance.GameStatus = GameState.Playing;
    }

    /// <summary>
    /// Runs every frame to keep the lamp's visibility, buttons, light and catapult-ball reference
    /// in step with the current state.
    /// </summary>
    private void Update()
    {
        // LevelData.powerups is indexed by the power enum value minus one. A zero entry for this
        // lamp's power hides the lamp, and OnDisable then stops it charging.
        if (LevelData.powerups[(int)powerup - 1] == 0)
        {
            gameObject.SetActive(false);
        }
        // While full, this re-fires the "Play" trigger and keeps the light on every frame, not
        // just once as in Fill.
        if (fillRect.fillAmount == 1)
        {
            anim.SetTrigger("Play");
            light.SetActive(true);
        }

        // Exactly one of plus (not full) and use (full) is shown. activeSelf is checked first so
        // SetActive is only called when the state changes.
        if (fillRect.fillAmount != 1)
        {
            if (!plusButton.activeSelf)
            {
                plusButton.SetActive(true);
            }

            if (useButton.activeSelf)
            {
                useButton.SetActive(false);
            }
        }
        else if (fillRect.fillAmount == 1)
        {
            if (plusButton.activeSelf)
            {
                plusButton.SetActive(false);
            }

            if (!useButton.activeSelf)
            {
                useButton.SetActive(true);
            }
        }

        // While playing, the catapult's Busy object is adopted as activeBall when none is held.
        // When the catapult holds a different non-null object, activeBall is cleared, and the next
        // frame adopts the new one. So a ball change takes two frames to show up here.
        if (activeBall == null && GamePlay.Instance.GameStatus == GameState.Playing)
        {
            GameObject boxCatapult = GameObject.Find("boxCatapult");
            activeBall = boxCatapult.GetComponent<Grid>().Busy;
        }
        else if (activeBall != GameObject.Find("boxCatapult").GetComponent<Grid>().Busy &&
            GamePlay.Instance.GameStatus == GameState.Playing &&
            GameObject.Find("boxCatapult").GetComponent<Grid>().Busy != null)
        {
            if (GameObject.Find("boxCatapult").GetComponent<Grid>().Busy != activeBall)
            {
                activeBall = null;
            }
        }

        // The use button reads "USE" when the catapult ball has no first power yet and "MERGE"
        // once it does. The text is only written while the use button is showing.
        if (activeBall != null)
        {
            if (activeBall.GetComponent<ball>().PowerUp == Powerups.None)
            {
                if (useButton.activeSelf)
                {
                    buttonText.text = Lean.LeanLocalization.GetTranslationText("USE");
                }
            }
            else
            {
                if (useButton.activeSelf)
                {
                    buttonText.text = Lean.LeanLocalization.GetTranslationText("MERGE");
                }
            }
        }
    }

    /// <summary>
    /// Runs alongside ApplyPower when a full lamp is used. The part before its first yield runs at
    /// once inside StartCoroutine, reading the lamp image's position and the boxCatapult position.
    /// It then waits 1.5 seconds, matching ApplyPower's pause.
    /// </summary>
    private IEnumerator FlyToTarget()
    {
        Vector3 targetPos = GameObject.Find("boxCatapult").transform.position;

        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, fillRect.transform.position.x),
                                                       new Keyframe(.5f, targetPos.x));

        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, fillRect.transform.position.y),
                                                       new Keyframe(.5f, targetPos.y));

        curveY.AddKey(.2f, fillRect.transform.position.y + 1); //jump key

        float startTime = Time.time;
        Vector3 startPos = transform.position;

        float speed = .2f;
        float distCovered = 0;
        yield return new WaitForSeconds(1.5f);

        // After the wait, the fill image's local position is set back to zero.
        fillRect.rectTransform.localPosition = Vector3.zero;
    }
}
