/*
 * Keeps the player's economy and session state in static fields (gems, lives, boost counts and
 * several countdown timers with their exit timestamps) and mirrors them into PlayerPrefs. Awake
 * loads the saved values and seeds defaults on the first launch, and Start runs the one-time
 * first-play life charge and opens panels that depend on the scene. Update credits rewarded videos
 * and closes the last active UI-tagged panel on Escape. The gem, life and boost methods change a
 * field and then write it straight to PlayerPrefs, updating the in-game boost icons by object
 * name. OnApplicationPause, OnDisable and OnApplicationQuit write timers, lives, gems and the
 * current time back, and OnEnable and OnDisable manage the subscription to
 * LevelsMap.LevelSelected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;
using UnityEngine.SocialPlatforms.Impl;

using System.Text;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




namespace InitScriptName
{
    /// <summary>
    /// Most state is static, so other scripts can read it without a reference, while the instance
    /// methods are reached through Instance. As an IMapProgressManager it supplies the map with
    /// star counts and handles level clicks.
    /// </summary>
    public class InitScript : MonoBehaviour,IMapProgressManager
    {
        /// <summary>
        /// Assigned in Awake, so whichever InitScript woke last is the one Start, SpendBoost and
        /// outside callers use.
        /// </summary>
        public static InitScript Instance;

        private bool _isShow;
        /// <summary>
        /// Set to the clicked level's number by OnLevelClicked, on both the normal map and the
        /// reward map.
        /// </summary>
        public static int openLevel;
        public delegate void GameStateEvents();
        /// <summary>
        /// Raised only by OnLevelClicked, and only while logged in to Facebook with the saved
        /// "OpenLevel" not beyond "lastOpenedLevel".
        /// </summary>
        public static event GameStateEvents OnMenuPlay;

        public static bool boostJelly;
        public static bool boostMix;
        public static bool boostChoco;
        public static bool sound;
        public static bool music;


        public static int waitedPurchaseGems;
        public static Sprite profilePic;
        public static bool Lauched;
        public static int scoresForLeadboardSharing;
        public static int lastPlace;
        public static int savelastPlace;
        public static bool beaten;
        /// <summary>
        /// Replaced by a new empty list in every Awake, so its entries last only until the next
        /// scene load.
        /// </summary>
        public static List<string> Beatedfriends;
        private int messCount;

        public static bool loggedIn;
        /// <summary>
        /// Set to true in Awake only on the run that finds "Lauched" still 0; nothing here sets it
        /// back to false.
        /// </summary>
        public static bool FirstTime;

        /// <summary>
        /// Upper limit that AddLife and GetLife clamp to, and the life count given on a first,
        /// unmigrated launch. RestoreLifes1, RestoreLifes and Restore5Lifes compare with the
        /// literals 4 and 5 instead, so changing this value does not change them.
        /// </summary>
        public static int CapOfLife = 5;
        /// <summary>
        /// Number of lives RestoreLifes adds when the count is below 4.
        /// </summary>
        public static int BuyLife = 2;
        /// <summary>
        /// Loaded in Awake and rewritten to "Lifes" by every life method and by the pause, disable
        /// and quit handlers. A missing key reads as 0.
        /// </summary>
        public static int Lifes;
        public static int Gems;

        /// <summary>
        /// These timers load from PlayerPrefs in Awake (0 when never saved). Pause and quit save
        /// them only while positive, and OnDisable always saves them. RestLifeTimer3 is the one
        /// that LifesUnlimitedOpen resets and LifesUnlimitedAdd extends.
        /// </summary>
        public static float RestLifeTimer;
        public static float RestLifeTimer2;
        public static float RestLifeTimer3;
        public static float RestLifeTimer4;
        public static float RestLifeTimerCrown;
        public static float RestLifeTimerLucky;


        /// <summary>
        /// Empty when never saved. Each is written as DateTime.Now.ToString() on pause, disable and
        /// quit, so the text follows the device's current culture format.
        /// </summary>
        public static string DateOfExit;
        public static string DateOfExit2;
        public static string DateOfExit3;
        public static string DateOfExit4;
        public static string DateOfExitCrown;
        public static string DateOfExitLucky;

        public static DateTime today;
        public static DateTime DateOfRestLife;
        public static DateTime DateOfRestLife2;
        public static DateTime DateOfRestLife3;
        public static DateTime DateOfRestLife4;
        public static DateTime DateOfRestLifeCrown;
        public static DateTime DateOfRestLifeLucky;

        public static string timeForReps;

        /// <summary>
        /// Read once in Start to reopen the play menu on the map, then cleared there, so it affects
        /// only the next scene that starts.
        /// </summary>
        public static bool openNext;
        public static bool openAgain;

        /// <summary>
        /// In-memory copies of the boost counts saved under each BoostType name. ReloadBoosts
        /// refreshes them from PlayerPrefs, and SpendBoost decrements them.
        /// </summary>
        public int FiveBallsBoost;
        public int ColorBallBoost;
        public int FireBallBoost;
        public int RainbowBallBoost;
        /// <summary>
        /// Set to true by SpendBoost for every boost except FiveBallsBoost, which sets it back to
        /// false.
        /// </summary>
        public bool BoostActivated;

        private string currency;
        private int amount;
        private string itemType;
        private string itemId;
        private string cartType;
        private string receipt;
        private string signature;

        /// <summary>
        /// Backing field for LifesUnlimited. LifesObjectChange acts on 1 (unlimited lives active)
        /// and 0; any other value changes nothing there.
        /// </summary>
        private int lifesUnlimited;

      
        private bool friendsOnMapLoaded;
        /// <summary>
        /// Used only in Start on the reward map, holding "OpenLevel_reward" while it is written
        /// back.
        /// </summary>
        private int lastOpenedLevel;
        private Hashtable mapFriends = new Hashtable();
        private int _levelNumber = 1;
        private int _starsCount = 1;
        /// <summary>
        /// Compared with the saved "lastOpenedLevel" when the Escape handler decides whether to
        /// reopen MenuPlay.
        /// </summary>
        private int totalLevel = 1275;
     


        /// <summary>
        /// Cleared on every Awake, so a purchase flag never carries over to the next scene.
        /// </summary>
        public static bool boostPurchased;


        public void Awake()
        {
              // Set before anything else, so Start and the methods it calls can go through
              // Instance.
              Instance = this;
            // In scenes other than "menu" and "game", MenuPlay starts hidden, and Start decides
            // whether to reopen it. These scenes need a "Canvas" object, or GameObject.Find
            // returns null and this line throws.
            if(SceneManager.GetActiveScene().name != "menu")
            {
                if (SceneManager.GetActiveScene().name != "game")
                {
                    if (GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.activeSelf)
                    {
                        GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(false);
                    }
                }
            }
          
       
            
            // GetFloat returns 0 for a missing key, so a fresh install starts every timer at 0.
            RestLifeTimer = PlayerPrefs.GetFloat("RestLifeTimer");

            RestLifeTimer2 = PlayerPrefs.GetFloat("RestLifeTimer2");
            RestLifeTimer3 = PlayerPrefs.GetFloat("RestLifeTimer3");
            RestLifeTimer4 = PlayerPrefs.GetFloat("RestLifeTimer4");
            RestLifeTimerCrown = PlayerPrefs.GetFloat("RestLifeTimerCrown");
            RestLifeTimerLucky = PlayerPrefs.GetFloat("RestLifeTimerLucky");

            // The empty-string default marks a timestamp that has never been saved.
            DateOfExit = PlayerPrefs.GetString("DateOfExit", string.Empty);
            DateOfExit2 = PlayerPrefs.GetString("DateOfExit2", string.Empty);
            DateOfExit3 = PlayerPrefs.GetString("DateOfExit3", string.Empty);
            DateOfExit4 = PlayerPrefs.GetString("DateOfExit4", string.Empty);
            DateOfExitCrown = PlayerPrefs.GetString("DateOfExitCrown", string.Empty);
            DateOfExitLucky = PlayerPrefs.GetString("DateOfExitLucky", string.Empty);

            Gems = PlayerPrefs.GetInt("Gems");

            Lifes = PlayerPrefs.GetInt("Lifes");
            // Goes through the property, so the backing field lifesUnlimited holds the saved 0 or
            // 1.
            LifesUnlimited = PlayerPrefs.GetInt("LifesUnlimited");

            // "Lauched" stays 0 until the block below sets it, so this branch runs once per
            // install.
            if (PlayerPrefs.GetInt("Lauched") == 0)
            {
                FirstTime = true;
                // For unmigrated data, lives start at CapOfLife (5), and gems are saved as loaded
                // (0 on a fresh install). Migrated data keeps whatever values were just loaded.
                if(!AccountManager.Instance.IsDataMigrated)
                {
                    Lifes = CapOfLife;
                    PlayerPrefs.SetInt("Gems", Gems);
                    PlayerPrefs.SetInt("Lifes", Lifes);
                }
                
                PlayerPrefs.SetInt("Lauched", 1);
                // Music and sound default to on for a new player.
                PlayerPrefs.SetInt("Music", 1);
                PlayerPrefs.SetInt("Sound", 1);
                // Flushes at once, so the first-launch flag survives even if the app is killed
                // before quitting normally.
                PlayerPrefs.Save();
            }
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                // A saved sound setting of 0 mutes the shared SoundBase source. SoundBase.Instance
                // has to exist by the time this Awake runs.
                SoundBase.Instance.GetComponent<AudioSource>().volume = 0;
            }

            Beatedfriends = new List<string>();

            boostPurchased = false;
        }

         void Start()
        {
            // Runs once: "FirstPlay" is 0 only until it is set to 5. On a fresh unmigrated
            // install, Lifes is 5 after Awake, so the player starts this session with 4.
            if (PlayerPrefs.GetInt("FirstPlay") == 0)
            {
                // SpendLife does nothing when Lifes is already 0.
                Instance.SpendLife(1);
                PlayerPrefs.SetInt("FirstPlay", 5);
               
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                // The frame rate is capped at 60 only on Android, and other platforms keep their
                // default.
                Application.targetFrameRate = 60; 
            }

            if (PlayerPrefs.GetInt("Login") == 1)
            {
            }
            // With unlimited lives active, map-type scenes swap the life counter for the unlimited
            // badge, but only when "RewadLevels" is 0. The game scene shows only the badge.
            if (Instance.LifesUnlimited == 1)
            {
                if (SceneManager.GetActiveScene().name != "menu")
                {
                    if (SceneManager.GetActiveScene().name != "game")
                    {
                        if (PlayerPrefs.GetInt("RewadLevels") == 0)
                        {
                            GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                            GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                        }
                    }
                }
                if (SceneManager.GetActiveScene().name == "game")
                {
                    GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                }
            }
            // Entering the reward map switches on reward mode ("RewadLevels" = 5), which
            // OnLevelClicked checks.
            if (SceneManager.GetActiveScene().name == "mapReward")
            {
                // Once the round's ten levels are won, the event's gift opens instead of a level.
                GameObject.Find("Canvas").transform.Find(PlayerPrefs.GetInt("lastOpenedLevel_rewarded") >= 10 ? "RewardMenuGift" : "MenuPlay").gameObject.SetActive(true);

                // A missing key reads as 0, so the write-back below stores 0 and leaves the key
                // defined.
                lastOpenedLevel = PlayerPrefs.GetInt("OpenLevel_reward");
                 
                // The value 5 is the marker OnLevelClicked tests to treat clicks as reward-level
                // clicks.
                PlayerPrefs.SetInt("RewadLevels", 5);
                PlayerPrefs.Save();

                PlayerPrefs.SetInt("OpenLevel_reward", lastOpenedLevel);
                PlayerPrefs.Save();
            }
            // Next on a won level leads to the next level's play menu on the map, if its batch is open.
            if (openNext && SceneManager.GetActiveScene().name == "map" && PlayerPrefs.GetInt("OpenLevel") <= LevelUnlockManager.instance.GetTotalLevel())
            {
                // Reopened here after Awake hid it.
                GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
            }
            // Cleared whether or not the menu opened, so returning to the map later does not
            // reopen it.
            openNext = false;
        }

        void Update()
        {
            // Polled every frame. A flag value of 1 credits one gem and then changes to 5, so each
            // reward is counted once. No Save is called here; the next Save call in this class
            // (pause, disable, quit or a gem method) writes it to disk.
            if ((PlayerPrefs.GetInt("RewardVideo") == 1 ))
            {                
                Gems = Gems + 1;
                PlayerPrefs.SetInt("Gems", Gems);
                PlayerPrefs.SetInt("RewardVideo", 5);                
            } 

            // Escape (the Android back button) acts only outside the menu, game and reward-map
            // scenes, and not while LuckyWheelPopUp is open.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (SceneManager.GetActiveScene().name != "menu")
                {
                    if (SceneManager.GetActiveScene().name != "game")
                    {
                        if (SceneManager.GetActiveScene().name != "mapReward")
                        {
                            if (!GameObject.Find("Canvas").transform.Find("LuckyWheelPopUp").gameObject.activeSelf)
                            {
                                // FindGameObjectsWithTag returns only active objects, and the
                                // handler closes the last one in the array it returns.
                                List<GameObject> g = new List<GameObject>(GameObject.FindGameObjectsWithTag("UI"));
                                if (g.Count != 0)
                                {
                                    int i = g.Count - 1;
                                    GameObject uiElement = g[i];
                                    if (uiElement != null)
                                    {
                                        // Claimscreen and BoostTutorial cannot be closed with
                                        // Escape, though they still pass through the switch below.
                                        if (uiElement.name != "Claimscreen")
                                        {
                                            if (uiElement.name != "BoostTutorial")
                                            {
                                                uiElement.gameObject.SetActive(false);
                                            }
                                        }
                                        switch (uiElement.name)
                                        {
                                            // Closing the live shop needs no follow-up panel.
                                            case "LiveShop":
{
                                                    break;
                                            }
                                            case "LiveReward":
{
                                                // Closing the live-reward popup returns the player
                                                // to the live shop.
                                                GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(true);
                                                       break;
                                            }
                                            case "RewardPopup":
{
                                                // Closing the reward popup brings back the countdown
                                                // timer on the reward game panel.
                                                GameObject.Find("Canvas").transform.Find("RewardGame").transform.Find("time").transform.Find("Timer").gameObject.SetActive(true);
                                                       break;
                                            }
                                            case "MenuPlay":
                                                    // BoostTutorial is exempt from Escape itself, so it
                                                    // closes here together with the play menu.
                                                    if (GameObject.Find("Canvas").transform.Find("BoostTutorial").gameObject.activeSelf)
                                                    {
                                                        GameObject.Find("Canvas").transform.Find("BoostTutorial").gameObject.SetActive(false);
                                                        
                                                    }
                                                    break;
                                            case "LuckyWheelPopUp":
                                                
                                                    if (!GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.activeSelf)
                                                    {
                                                        if(PlayerPrefs.GetInt("lastOpenedLevel") != totalLevel)
                                                        {
                                                            GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
                                                        }                                                                                                              
                                                    }

                                                    if(PlayerPrefs.GetInt("FirstDailyReward") == 0)
                                                    {
                                                        PlayerPrefs.SetInt("FirstDailyReward", 1);
                                                    }

                                                    break;
                                            
                                                
                                            default:
                                                break;
                                        }
                                    }
                                }
                                else if (g.Count == 0)
                                {
                                    GameObject.Find("Canvas").transform.Find("Loading").gameObject.SetActive(true);
                                    // Invoke looks the method up by name, so renaming
                                    // GotoMapLoading breaks this call silently.
                                    Invoke("GotoMapLoading", 1f);
                                }
                            }
                        }
                    }
                }
            }
        }

        void GotoMapLoading()
        {
            // Reached only through the delayed Invoke in the Escape handler.
            SceneManager.LoadScene("menu");
        }

        public void SetGems(int count)
        {
            // Overwrites the balance and saves at once. The other gem methods follow the same
            // write-then-Save pattern.
            Gems = count;
            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();
        }
        public void AddGems(int count)
        {
            Gems = Gems + count;
            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();

            if (FB.IsLoggedIn)
            {
            }
        }
        public void SpendGems(int count)
        {
            // The balance is not checked here: with Gems 3 and count 5, the saved value becomes
            // -2.
            Gems = Gems - count;
            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();
            if (FB.IsLoggedIn)
            {
            }

        }
        public void ResetGems()
        {
            Gems = 0;
            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();
        }

        public void RestoreLifes1()
        {
            // Adds one life only below 4, so this method never lifts the count past 4: 3 becomes
            // 4, and 4 stays 4.
            if (Lifes < 4)
            {
                Lifes = Lifes + 1;              
                PlayerPrefs.SetInt("Lifes", Lifes);
                PlayerPrefs.Save();
            }           
        }
        public void RestoreLifes()
        {
            // Below 4, BuyLife (2) is added, so 3 becomes 5, 2 becomes 4 and 0 becomes 2. Exactly
            // 4 gets one life, reaching 5, and 5 or more is left unchanged.
            if(Lifes < 4)
            {
                Lifes = BuyLife + Lifes;
                PlayerPrefs.SetInt("Lifes", Lifes);
                PlayerPrefs.Save();
            }
            else if(Lifes == 4)
            {
               
                    Lifes = Lifes + 1;
                    PlayerPrefs.SetInt("Lifes", Lifes);
                    PlayerPrefs.Save();
                
            }           
        }

        public void Restore5Lifes()
        {
            // Fills up to the literal 5 only when below it, and higher counts are left alone.
            if (Lifes < 5)
            {
                Lifes = 5;
                PlayerPrefs.SetInt("Lifes", Lifes);
                PlayerPrefs.Save();
            }
        }

        public void AddLife(int count)
        {
            Lifes = Lifes + count;
            // Clamped to CapOfLife, so 4 + 3 saves 5. A negative count is not clamped at 0.
            if(Lifes > CapOfLife)
            {
                Lifes = CapOfLife;
            }
            PlayerPrefs.SetInt("Lifes", Lifes);
            PlayerPrefs.Save();
            if (FB.IsLoggedIn)
            {
            }
        }
        public int GetLife()
        {
            // Reloads from PlayerPrefs, so an in-memory Lifes value that was never saved is
            // replaced by the stored one.
            Lifes = PlayerPrefs.GetInt("Lifes");
            {
                // A stored count above the cap is cut back and saved, so later reads see the
                // clamped value.
                if (Lifes > CapOfLife)
                {
                    Lifes = CapOfLife;
                    PlayerPrefs.SetInt("Lifes", Lifes);
                    PlayerPrefs.Save();
                    if (FB.IsLoggedIn)
                    {
                    }
                }
            }
            return Lifes;
        }

        /// <summary>
        /// Must be started with StartCoroutine. It hides the Gems star animation 1.5 seconds after
        /// starting.
        /// </summary>
        public IEnumerator CloseStarAnim()
        {
            yield return new WaitForSeconds(1.5f);

            GameObject.Find("Canvas").transform.Find("Gems").transform.Find("star_anim").gameObject.SetActive(false);
        }
        public void SpendLife(int count)
        {

            // Only guards against a count that is already zero; the whole count is still taken, so
            // Lifes 1 with count 3 saves -2.
            if(Lifes>0)
            {
                Lifes = Lifes - count;              
                PlayerPrefs.SetInt("Lifes",Lifes);
                PlayerPrefs.Save();
            }           
        }
        




        public void BuyBoost(BoostType boostType, int price, int count)
        {
            // Gems are charged before any boost is granted, and even if a lookup below throws, the
            // gems stay spent.
            SpendGems(price);

            // "" + boostType turns the enum into its name, which is the PlayerPrefs key. The count
            // is written as given, replacing any stored count rather than adding to it.
            if (boostType != BoostType.AimBoost && boostType != BoostType.ExtraSwitchBallsBoost)
            {
                PlayerPrefs.SetInt("" + boostType, count);
                PlayerPrefs.Save();
            }
            else if (boostType == BoostType.AimBoost)
            {
                // Aim and ExtraSwitchBalls boosts store no count. They set a BoostVariables flag
                // and mark their icon, found by object name, which has to exist in the current
                // scene.
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().checkaim.SetActive(true);
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().selectedAim.SetActive(true);
                BoostVariables.AimBoost = true;
            }
            else if (boostType == BoostType.ExtraSwitchBallsBoost)
            {
                
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().checkswitch.SetActive(true);
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().selectedSwap.SetActive(true);
                BoostVariables.ExtraSwitchBallsBoost = true;
            }
          
         


            // In the game scene, each purchased boost plays InOutManager's purchase animation. The
            // five-balls animation plays only when its stored count is positive.
            if (SceneManager.GetActiveScene().name == "game")

            {
                if (boostType == BoostType.FiveBallsBoost)
                {
                    if (PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost) > 0)
                    {
                        StartCoroutine(InOutManager.instance.boosterBuy("+5"));
                    }
                }
            }


            if (SceneManager.GetActiveScene().name == "game")
            {
                if (boostType == BoostType.ColorBallBoost)
                {
                    StartCoroutine(InOutManager.instance.boosterBuy("Colorball"));
                    // The boost's button shows its count when any are stored, and its plain image
                    // otherwise. ReloadBoosts applies the same rule at the end.
                    if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
                    {
                        GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(true);
                    }
                }
            }
            if (SceneManager.GetActiveScene().name == "game")
            {
                if (boostType == BoostType.FireBallBoost)
                {
                    StartCoroutine(InOutManager.instance.boosterBuy("Fireball"));
                    if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
                    {
                        GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(true);
                    }
                }
            }
            if (SceneManager.GetActiveScene().name == "game")
            {
                if (boostType == BoostType.RainbowBallBoost)
                {
                    StartCoroutine(InOutManager.instance.boosterBuy("Rainbowball"));
                    if (PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) > 0)
                    {
                        GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Count").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Image").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Count").gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Image").gameObject.SetActive(true);
                    }
                }
            }
            // Refreshes the in-memory counts from PlayerPrefs and redraws all the boost buttons.
            ReloadBoosts();
        }

        public void SpendBoost(BoostType boostType)
        {
            Instance.BoostActivated = true;

            // Every boost except FiveBallsBoost is handed to the ball now held in the catapult
            // (the Busy object of its Grid), which must exist.
            if (boostType != BoostType.FiveBallsBoost)
            {
                mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy.GetComponent<ball>().SetBoost(boostType);
            }
            else if (boostType == BoostType.FiveBallsBoost)
            {
                // Five balls is applied at once: five more are added to the level's LimitAmount,
                // the stored count is zeroed, and the button is hidden.
                LevelData.LimitAmount = LevelData.LimitAmount + 5;
                Instance.BoostActivated = false;
                PlayerPrefs.SetInt("" + BoostType.FiveBallsBoost, 0);
                PlayerPrefs.Save();

                GameObject.Find("Canvas").transform.Find("5BallsBoost").gameObject.SetActive(false);
                ReloadBoosts();

            }

            

            // Only the in-memory counts drop here, and PlayerPrefs keep the old count. The next
            // ReloadBoosts reads PlayerPrefs and puts the old count back.
            if (boostType == BoostType.ColorBallBoost)
            {
                Instance.ColorBallBoost = Instance.ColorBallBoost - 1;

                

            }
            else if (boostType == BoostType.FireBallBoost)
            {
                Instance.FireBallBoost = Instance.FireBallBoost - 1;

              

            }
            else if (boostType == BoostType.RainbowBallBoost)
            {
                Instance.RainbowBallBoost = Instance.RainbowBallBoost - 1;

               

            }
        }

        public void ReloadBoosts()
        {
            // A missing key reads as 0, so a boost that was never bought counts as 0.
            FiveBallsBoost = PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost);
            ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
            FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
            RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);

            // Outside the game scene only the fields are refreshed, because these UI objects exist
            // only there.
            if (SceneManager.GetActiveScene().name == "game")

            {
                if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
                {
                    GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(true);
                }

                if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
                {
                    GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(true);
                }

                if (PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) > 0)
                {
                    GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Count").gameObject.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Count").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Image").gameObject.SetActive(true);
                }




                // The game-over booster panel is updated only while it is open, and only to show
                // counts for boosts that have any. It is never switched back to the image.
                if (GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").gameObject.activeSelf)
                {
                    if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
                    {
                        GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Image").transform.Find("Boosters").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Image").transform.Find("Boosters").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(false);
                    }

                    if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
                    {
                        GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Image").transform.Find("Boosters").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Image").transform.Find("Boosters").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(false);
                    }
                }
            }


            
        }


        /// <summary>
        /// The stars saved for the level when it was won; 0 before that. The reward map shows its
        /// reward levels' stars, kept as the reward timer clears them.
        /// </summary>
        public int LoadLevelStarsCount(int level)
        {
            if (SceneManager.GetActiveScene().name == "mapReward")
            {
                // The key pads the level with "00": level 3 reads "R_Level.003.StarsCount" and
                // level 12 reads "R_Level.0012.StarsCount". A missing key gives 0.
                return PlayerPrefs.GetInt("R_Level.00" + level + ".StarsCount");
            }
            // Outside the reward map, stars come from AccountManager and not from PlayerPrefs.
            return AccountManager.Instance.GetStarCountByLevel(level);
        }

        public void SaveLevelStarsCount(int level, int starsCount)
        {
            // Only logs, and the star count is not stored by this method.
            Debug.Log(string.Format("Stars count {0} of level {1} saved.", starsCount, level));
        }

        public void ClearLevelProgress(int level)
        {

        }

        public void OnLevelClicked(object sender, LevelReachedEventArgs args)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
            // In reward mode, the play menu always opens. "OpenLevel_reward" is read and written
            // back unchanged, and the normal "OpenLevel" is left alone.
            if (PlayerPrefs.GetInt("RewadLevels") == 5)
            {
                GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);

                int level_reward = PlayerPrefs.GetInt("OpenLevel_reward");

                                 
                PlayerPrefs.SetInt("RewadLevels", 5);
                PlayerPrefs.Save();
                openLevel = args.Number;

                PlayerPrefs.SetInt("OpenLevel_reward", level_reward);
                PlayerPrefs.Save();

            }
            else
            {
                GameObject _ui = null;
                if (GameObject.FindWithTag("UI") != null)
                    _ui = GameObject.FindWithTag("UI");
                // On the normal map, a click opens the play menu only when no UI-tagged panel is
                // active. It also leaves reward mode by setting "RewadLevels" to 0 and saves the
                // clicked level as "OpenLevel".
                if (_ui == null)
                {
                    GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
                    PlayerPrefs.SetInt("RewadLevels", 0);

                    PlayerPrefs.SetInt("OpenLevel", args.Number);
                    PlayerPrefs.Save();
                    openLevel = args.Number;
                }
                // This check runs even when the click was ignored because a panel was open, and it
                // then compares the previously saved "OpenLevel".
                if(FB.IsLoggedIn)
                {
                    if(PlayerPrefs.GetInt("OpenLevel") <= PlayerPrefs.GetInt("lastOpenedLevel"))
                    {
                        if (OnMenuPlay != null) OnMenuPlay();
                    }
                }
              
            }
        }

        public int LifesUnlimited
        {
            get { return lifesUnlimited; }
            set { lifesUnlimited = value; }
        }

        public void LifesObjectChange()
        {
            // Logged through LogError, so the call shows in the console as an error.
            Debug.LogError("LifesObjectChange" + Instance.LifesUnlimited);
            switch (Instance.LifesUnlimited)
            {
                case 0:
                    // On the reward map, both cases show the unlimited badge and differ only in
                    // the lives counter inside MenuPlay. Other scenes switch between the badge and
                    // the top-level lives counter.
                    if (SceneManager.GetActiveScene().name == "mapReward")
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Lifes").gameObject.SetActive(true);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(true);
                    }
                    break;
                case 1:
                    if (SceneManager.GetActiveScene().name == "mapReward")
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);

                        GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Lifes").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }

                    break;
                    
            }    
        }

        public void LifesUnlimitedOpen(int time)
        {
            Debug.LogError("LifesUnlimitedOpen: " + time);
            // Only the flag and the duration are written; PlayerPrefs.Save is not called, so they
            // reach disk with the next Save.
            Instance.LifesUnlimited = 1;
            PlayerPrefs.SetInt("LifesUnlimited", LifesUnlimited);

            PlayerPrefs.SetInt("UnlimitedLifeTime", time);
            // The timestamp becomes the moment unlimited lives began, and RestLifeTimer3 restarts
            // at 0. Calling this after LifesUnlimitedAdd therefore throws the added time away.
            DateOfExit3 = System.DateTime.Now.ToString();

            RestLifeTimer3 = 0.0F;

        }

        public void LifesUnlimitedAdd(int time)
        {
            Debug.LogError("LifesUnlimitedAdd: " + time);
            // Values 6005 to 6030 in steps of 5 become 5 to 30, and every other value is
            // multiplied by 60.
            switch (time)
            {
                case 6005:
                    time = 5;
                    break;
                case 6010:
                    time = 10;
                    break;
                case 6015:
                    time = 15;
                    break;
                case 6020:
                    time = 20;
                    break;
                case 6025:
                    time = 25;
                    break;
                case 6030:
                    time = 30;
                    break;
                default:
                    time = time * 60;
                    break;
            }

            // The mapped value is multiplied by 60 again: 6010 adds 600, while 3 adds 180 × 60 =
            // 10800.
            RestLifeTimer3 = RestLifeTimer3 + 60f * time;
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Saving happens only when the app is going into the background, not when it resumes.
            if (pauseStatus)
            {
                PlayerPrefs.SetInt("LifesUnlimited", LifesUnlimited);
                // The total comes from the static on LIFESAddUnlimited, so that class's value is
                // what gets saved.
                PlayerPrefs.SetFloat("TotalTimeForRestLife", LIFESAddUnlimited.TotalTimeForRestLife);

                // Timers are saved only while positive, so a timer that reached 0 keeps its last
                // saved value on disk.
                if (RestLifeTimer > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimer", RestLifeTimer);

                }
                if (RestLifeTimer2 > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimer2", RestLifeTimer2);

                }
                if (RestLifeTimer3 > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimer3", RestLifeTimer3);

                }
                if (RestLifeTimer4 > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimer4", RestLifeTimer4);

                }

                if (RestLifeTimerCrown > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimerCrown", RestLifeTimerCrown);

                }

                if (RestLifeTimerLucky > 0)
                {
                    PlayerPrefs.SetFloat("RestLifeTimerLucky", RestLifeTimerLucky);

                }

                PlayerPrefs.SetInt("Lifes", Lifes);
                // Every exit timestamp gets the same current time, whichever timer it belongs to.
                PlayerPrefs.SetString("DateOfExit", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("DateOfExit2", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("DateOfExit3", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("DateOfExit4", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("DateOfExitCrown", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("DateOfExitLucky", System.DateTime.Now.ToString());

                PlayerPrefs.SetInt("Gems", Gems);
                PlayerPrefs.Save();

                // The account is saved only while logged in to Facebook; otherwise only
                // PlayerPrefs are kept.
                if(FB.IsLoggedIn)
                {
                    AccountManager.Instance.Save();
                }
              
            }
        }

        private void OnEnable()
        {

            // LevelSelected is static, so OnDisable must remove this handler, or a destroyed
            // InitScript would still receive clicks.
            LevelsMap.LevelSelected += OnLevelClicked;

        }

        void OnDisable()
        {
            PlayerPrefs.SetFloat("TotalTimeForRestLife", LIFESAddUnlimited.TotalTimeForRestLife);
            PlayerPrefs.SetInt("LifesUnlimited", LifesUnlimited);
            LevelsMap.LevelSelected -= OnLevelClicked;
            // Unlike pause and quit, every timer is written here even when it is 0.
            PlayerPrefs.SetFloat("RestLifeTimer", RestLifeTimer);
            PlayerPrefs.SetFloat("RestLifeTimer2", RestLifeTimer2);
            PlayerPrefs.SetFloat("RestLifeTimer3", RestLifeTimer3);
            PlayerPrefs.SetFloat("RestLifeTimer4", RestLifeTimer4);
            PlayerPrefs.SetFloat("RestLifeTimerCrown", RestLifeTimerCrown);
            PlayerPrefs.SetFloat("RestLifeTimerLucky", RestLifeTimerLucky);
            PlayerPrefs.SetInt("Lifes", Lifes);
            PlayerPrefs.SetString("DateOfExit", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit2", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit3", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit4", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExitCrown", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExitLucky", System.DateTime.Now.ToString());

            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();
        }

        void OnApplicationQuit()
        {
            int level;
            level = PlayerPrefs.GetInt("OpenLevel");
            // The analytics parameter is labelled "TOTAL STARS", but the value sent is the gem
            // count.
            var param = new Dictionary<string, object>{
			{ "TOTAL STARS", Gems }
		};
            // The quit is reported against the saved "OpenLevel", which is 0 if no level was ever
            // opened.
            UnityEngine.Analytics.Experimental.AnalyticsEvent.LevelQuit(level, "Level", param);

            PlayerPrefs.SetInt("LifesUnlimited", LifesUnlimited);
            PlayerPrefs.SetFloat("TotalTimeForRestLife", LIFESAddUnlimited.TotalTimeForRestLife);


            // Same rule as on pause: only positive timers overwrite their saved values.
            if (RestLifeTimer > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimer", RestLifeTimer);

            }
            if (RestLifeTimer2 > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimer2", RestLifeTimer2);

            }
            if (RestLifeTimer3 > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimer3", RestLifeTimer3);

            }
            if (RestLifeTimer4 > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimer4", RestLifeTimer4);

            }

            if (RestLifeTimerCrown > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimerCrown", RestLifeTimerCrown);

            }

            if (RestLifeTimerLucky > 0)
            {
                PlayerPrefs.SetFloat("RestLifeTimerLucky", RestLifeTimerLucky);

            }
            PlayerPrefs.SetInt("Lifes", Lifes);
            PlayerPrefs.SetString("DateOfExit", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit2", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit3", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExit4", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExitCrown", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("DateOfExitLucky", System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("Gems", Gems);
            PlayerPrefs.Save();

            // As on pause, the account is saved only for a Facebook-logged-in player, after
            // PlayerPrefs are flushed.
            if (FB.IsLoggedIn)
            {
                AccountManager.Instance.Save();
            }
        }
    }

}
