/*
 * Draws an immediate-mode test panel through OnGUI that lets a tester edit saved progress, lives,
 * gems and boosts in PlayerPrefs and InitScript.Instance, and force game outcomes through
 * GamePlay.Instance. Two flags, set by the toggle buttons, decide whether the main test panel or
 * the reward-game-number panel is drawn, and the active scene name decides which buttons appear.
 * The text-field helpers parse input back into private fields on each GUI pass, and the buttons
 * act on those fields. While enabled, the script also listens to LevelsMap's level events, logging
 * reached levels and remembering the selected level for the confirmation handlers.
 */
using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
    /// <summary>
    /// Simple script that writes some info of an SmartLevelsMap events.
    /// </summary>
    public class TestLevelGUIReward : MonoBehaviour
    {
        /// <summary>
        /// Backing values for the text fields: level number, reward game number and stars count.
        /// Each is rewritten on every GUI pass while its field is drawn.
        /// </summary>
        private int _levelNumber = 1;
        private int _RewardGameNumber = 1;
        private int _starsCount = 3;
        /// <summary>
        /// _isShow opens the main test panel and _isShowRewardGameNumber opens the reward-number
        /// panel. While the second is set, the first panel is not drawn.
        /// </summary>
        private bool _isShow;
        private bool _isShowRewardGameNumber;

        /// <summary>
        /// Yes button of the confirmation view.
        /// </summary>
        public DemoButton YesButton;

        /// <summary>
        /// No button of the confirmation view.
        /// </summary>
        public DemoButton NoButton;

        /// <summary>
        /// Confirmation view.
        /// </summary>
        public GameObject ConfirmationView;

        /// <summary>
        /// Selected level number.
        /// </summary>
        public int SelectedLevelNumber;
       
      public void Awake() {

         }

        /// <summary>
        /// Subscribe to events.
        /// </summary>
        public void OnEnable()
        {
            Debug.Log("Subscribe to events.");
            // Subscribing here and removing the same handlers in OnDisable keeps a disabled object
            // out of the LevelsMap events, so re-enabling it does not register the handlers twice.
            LevelsMap.LevelSelected += OnLevelSelected;
            LevelsMap.LevelReached += OnLevelReached;
        }

        /// <summary>
        /// Unsubscribe from events.
        /// </summary>
        public void OnDisable()
        {
            Debug.Log("Unsubscribe from events.");
            LevelsMap.LevelSelected -= OnLevelSelected;
            LevelsMap.LevelReached -= OnLevelReached;
        }

        private void OnLevelReached(object sender, LevelReachedEventArgs e)
        {
            Debug.Log(string.Format("Level {0} reached.", e.Number));
        }

        public void OnGUI()
        {
            GUILayout.BeginVertical();

            DrawToggleShowButton();

            // The main panel is drawn only when it is open and the reward-number panel is closed.
            // In the "menu" scene only the input fields appear.
            if (_isShow && !_isShowRewardGameNumber)
            {
                DrawInputParameters();
                if (SceneManager.GetActiveScene().name != "menu")
                {
                    // This block runs only when the scene is neither "menu" nor "game", which in
                    // practice means the level map scene.
                    if (SceneManager.GetActiveScene().name != "game")
                    {
                        if (GUILayout.Button("Complete all  levels", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // Levels are numbered from 1. With 20 children under the object named
                            // "Levels", this saves the chosen star count for levels 1 through 19.
                            for (int i = 1; i < GameObject.Find("Levels").transform.childCount; i++)
                                SaveLevelStarsCount(i, _starsCount);
                        }

                        if (GUILayout.Button("Complete " + _levelNumber + " level", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // Marks every level from 1 up to and including the typed number. With
                            // the default values it saves 3 stars for level 1.
                            for (int i = 1; i <= _levelNumber; i++)
                                SaveLevelStarsCount(i, _starsCount);
                        }

                        if (GUILayout.Button("Add 500 Gems", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            InitScript.Instance.AddGems(500);
                        }

                        if (GUILayout.Button("Add 1 Lifes", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            InitScript.Instance.AddLife(1);
                        }

                        if (GUILayout.Button("Detract 1 Lifes", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // A stored "Lifes" value of 0 skips the decrement, so this button
                            // never takes the count below zero.
                            if (PlayerPrefs.GetInt("Lifes") != 0)
                            {
                                InitScript.Instance.AddLife(-1);
                            }
                        }

                        if (GUILayout.Button("PlayerPrefs CLEAR ALL", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // Wipes every PlayerPrefs key, including stars, boosts and RG_number,
                            // and writes the change to disk at once.
                            PlayerPrefs.DeleteAll();
                            PlayerPrefs.Save();
                        }


                        if (GUILayout.Button("Clear all progress", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            LevelsMap.ClearAllProgress();
                        }

                        if (GUILayout.Button("Open Next Stage", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            LevelUnlockManager.instance.updateStage();
                        }

                        if (GUILayout.Button("Boost ADD 1", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // Each press raises all three boost keys by 1. A key that was never
                            // set reads as 0, so it becomes 1.
                            PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") + 1);
                            PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") + 1);
                            PlayerPrefs.SetInt("rocketBoost", PlayerPrefs.GetInt("rocketBoost") + 1);
                            Debug.LogError("Ivy Boost sayısı " + PlayerPrefs.GetInt("ivyBoost") + " olarak değişti.");
                            Debug.LogError("lavaBoost sayısı " + PlayerPrefs.GetInt("lavaBoost") + " olarak değişti.");
                            Debug.LogError("rocketBoost sayısı " + PlayerPrefs.GetInt("rocketBoost") + " olarak değişti.");
                        }

                        if (GUILayout.Button("Boost Detract 1", GUILayout.Width(200), GUILayout.Height(50)))
                        {
                            // There is no lower bound here, so repeated presses can store negative
                            // boost counts.
                            PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") - 1);
                            PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") - 1);
                            PlayerPrefs.SetInt("rocketBoost", PlayerPrefs.GetInt("rocketBoost") - 1);
                            Debug.LogError("Ivy Boost sayısı " + PlayerPrefs.GetInt("ivyBoost") + " olarak değişti.");
                            Debug.LogError("lavaBoost sayısı " + PlayerPrefs.GetInt("lavaBoost") + " olarak değişti.");
                            Debug.LogError("rocketBoost sayısı " + PlayerPrefs.GetInt("rocketBoost") + " olarak değişti.");
                        }
                    }
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    if (GUILayout.Button("Add 500 Gems", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        InitScript.Instance.AddGems(500);
                    }

                    if (GUILayout.Button("Add 1 Lifes", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        InitScript.Instance.AddLife(1);
                    }

                    if (GUILayout.Button("Detract 1 Lifes", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        if (PlayerPrefs.GetInt("Lifes") != 0)
                        {
                            InitScript.Instance.AddLife(-1);
                        }
                    }

                    if (GUILayout.Button("Game Over", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                         // Zeroes the level limit before switching the state to GameOver, so the
                         // forced loss is set up with the limit already used up.
                         LevelData.LimitAmount = 0;
                         GamePlay.Instance.GameStatus = GameState.GameOver;                       
                    }

                    if (GUILayout.Button("Game Win", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        GamePlay.Instance.GameStatus = GameState.Win;
                    }

                    if (GUILayout.Button("Colorball Add", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        // The key is the enum member's name, because concatenating it with an
                        // empty string calls its ToString. Each press adds 10, saves, and copies
                        // the stored value into InitScript.Instance so the running count matches
                        // storage.
                        PlayerPrefs.SetInt(string.Empty + BoostType.ColorBallBoost, PlayerPrefs.GetInt(string.Empty + BoostType.ColorBallBoost) + 10);
                        PlayerPrefs.Save();
                        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt(string.Empty + BoostType.ColorBallBoost);
                    }

                    if (GUILayout.Button("Fireball Add", GUILayout.Width(200), GUILayout.Height(50)))
                    {
                        PlayerPrefs.SetInt(string.Empty + BoostType.FireBallBoost, PlayerPrefs.GetInt(string.Empty + BoostType.FireBallBoost) + 10);
                        PlayerPrefs.Save();
                        InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt(string.Empty + BoostType.FireBallBoost);
                    }
                }
            }

            // Drawn in every scene. In "game" the input field is hidden, but the button still
            // saves the current value of _RewardGameNumber.
            if (_isShowRewardGameNumber)
            {
                DrawRewardGameNumberInput();

                if (GUILayout.Button("RG Number " + _RewardGameNumber, GUILayout.Width(200), GUILayout.Height(50)))
                {
                    PlayerPrefs.SetInt("RG_number", _RewardGameNumber);
                }
            }
            GUILayout.EndVertical();

        }

        /// <summary>
        /// The "Show" and "Change" buttons appear only while both panels are closed. Each open
        /// panel shows only its own "Hide" button.
        /// </summary>
        private void DrawToggleShowButton()
        {
            if (!_isShowRewardGameNumber)
            {
                if (!_isShow)
                {
                    if (GUILayout.Button("Show API tests", GUILayout.Width(200), GUILayout.Height(100)))
                    {
                        _isShow = true;
                    }
                    if (GUILayout.Button("Change Reward Game Number", GUILayout.Width(200), GUILayout.Height(100)))
                    {
                        _isShowRewardGameNumber = true;
                    }
                }

                if (_isShow)
                {
                    if (GUILayout.Button("Hide API tests", GUILayout.Width(200), GUILayout.Height(100)))
                    {
                        _isShow = false;
                    }
                   
                }
            }
            if (_isShowRewardGameNumber)
            {
                if (GUILayout.Button("Hide RewardGameNumber", GUILayout.Width(200), GUILayout.Height(100)))
                {
                    _isShowRewardGameNumber = false;
                }
            }
        }

        private void DrawInputParameters()
        {


            if (SceneManager.GetActiveScene().name != "game")
            {
                GUILayout.BeginHorizontal();

                GUILayout.Label("Level number:", GUILayout.Width(50), GUILayout.Height(50));


                // The text field accepts at most 10 characters. The parsed result goes straight
                // back into _levelNumber.
                var levelTxt = GUILayout.TextField(_levelNumber.ToString(), 10, GUILayout.Width(80));
                // When parsing fails, for example on an empty field, TryParse writes 0. The field
                // then shows "0" on the next pass.
                int.TryParse(levelTxt, out _levelNumber);

                // The stars field is drawn only when the map uses stars. Otherwise _starsCount
                // keeps its last value, 3 by default.
                if (LevelsMap.IsStarsEnabled())
                {
                    GUILayout.Label("Stars count:", GUILayout.Width(50), GUILayout.Height(50));

                    var starsTxt = GUILayout.TextField(_starsCount.ToString(), 10, GUILayout.Width(80));
                    int.TryParse(starsTxt, out _starsCount);
                }

                GUILayout.EndHorizontal();
            }
        }

        private void DrawRewardGameNumberInput()
        {


            // The input is hidden in the "game" scene, so _RewardGameNumber cannot be changed
            // there.
            if (SceneManager.GetActiveScene().name != "game")
            {
                GUILayout.BeginHorizontal();

                GUILayout.Label("Reward Game Number:", GUILayout.Width(50), GUILayout.Height(50));


                var rewardGameNumberTxt = GUILayout.TextField(_RewardGameNumber.ToString(), 10, GUILayout.Width(80));
                int.TryParse(rewardGameNumberTxt, out _RewardGameNumber);

                GUILayout.EndHorizontal();
            }
        }

        private string GetLevelKey(int number)
        {
            // The number is zero-padded to three digits: level 7 gives "R_Level.007.StarsCount",
            // while 1234 keeps all four digits.
            return string.Format("R_Level.{0:000}.StarsCount", number);
        }

        public int LoadLevelStarsCount(int level)
        {
            // Returns fixed sample values rather than stored ones. Levels above 10 get 0 stars,
            // and the rest cycle 1 to 3: level 3 gives 1, level 4 gives 2 and level 5 gives 3.
            if (level > 10)
                return 0;
            else
                return level % 3 + 1;
        }

        public void SaveLevelStarsCount(int level, int starsCount)
        {
            Debug.Log(string.Format("Stars count {0} of level {1} saved.", starsCount, level));
            // The value is written without checking its range, so any typed star count, including
            // 0 or a negative number, is stored as is.
            PlayerPrefs.SetInt(GetLevelKey(level), starsCount);
        }

        public void ClearLevelProgress(int level)
        {

        }

        /// <summary>
        /// Handles SmartLevelsMap.LevelSelected event.
        /// </summary>
        private void OnLevelSelected(object sender, LevelReachedEventArgs e)
        {
            // The number is kept only when the map asks for confirmation. Otherwise
            // SelectedLevelNumber keeps its previous value.
            if (LevelsMap.GetIsConfirmationEnabled())
            {
                SelectedLevelNumber = e.Number;
            }
        }

        /// <summary>
        /// Handles No button Click event.
        /// </summary>
        private void OnNoButtonClick(object sender, System.EventArgs e)
        {
            ConfirmationView.SetActive(false);
        }

        /// <summary>
        /// Handles Yes button Click event.
        /// </summary>
        private void OnYesButtonClick(object sender, System.EventArgs e)
        {
            ConfirmationView.SetActive(false);
            // Hides the confirmation view first, then opens the level stored by OnLevelSelected.
            LevelsMap.GoToLevel(SelectedLevelNumber);
        }
    }
}
