using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// New levels come in batches by date. The setting "LevelUnlock" (a text resource) has one line a
/// batch: the number of levels open in it, then the date the next batch opens. The batch reached is
/// kept in PlayerPrefs "UnlockStage".
/// </summary>
public class LevelUnlockManager : MonoBehaviour
{
    public static LevelUnlockManager instance;

    /// <summary>The number of levels open in each batch.</summary>
    public int[] level = new int[0];
    /// <summary>The date each batch's next batch opens.</summary>
    public string[] unlockDates = new string[0];
    public bool isTimerOn;
    private bool batchOpened;
    public Text newLevels;

    void Awake()
    {
        instance = this;
        TextAsset setting = Resources.Load("LevelUnlock") as TextAsset;
        string[] lines = setting.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        level = new int[lines.Length];
        unlockDates = new string[lines.Length];
        for (int i = 0; i < lines.Length; i++)
        {
            string[] tokens = lines[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            level[i] = int.Parse(tokens[0]);
            unlockDates[i] = tokens[1];
        }
        // The batches whose date has come open before the map and its timer read the stage.
        batchOpened = openBatches();
    }

    void Update()
    {
        isTimerOn = findStage() < level.Length - 1 && !isDateReached();
        // A batch opened by the map's load, or whose date comes while the map is open, shows the
        // new-levels popup.
        if (batchOpened || isDateReached())
        {
            batchOpened = false;
            activatePopup();
        }
        // The map's levels past the batch reached stay locked.
        foreach (MapLevel mapLevel in LevelsMap._instance.GetMapLevels())
        {
            if (mapLevel.Number > GetTotalLevel())
            {
                mapLevel.UpdateState(mapLevel.StarsCount, true);
            }
        }
    }

    /// <summary>
    /// Moves the stage past every batch whose date has come; true when one opened.
    /// </summary>
    bool openBatches()
    {
        bool opened = false;
        while (isDateReached())
        {
            updateStage();
            opened = true;
        }
        return opened;
    }

    public int findStage()
    {
        return Mathf.Min(PlayerPrefs.GetInt("UnlockStage"), level.Length - 1);
    }

    /// <summary>
    /// Whether the date of the next batch has come.
    /// </summary>
    public bool isDateReached()
    {
        int stage = findStage();
        return stage < level.Length - 1 && DateTime.Now >= DateTime.Parse(unlockDates[stage], CultureInfo.InvariantCulture);
    }

    public int GetTotalLevel()
    {
        return level[findStage()];
    }

    public void updateStage()
    {
        if (findStage() < level.Length - 1)
        {
            PlayerPrefs.SetInt("UnlockStage", findStage() + 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Opens the batches whose date has come, with their levels on the map, and shows the
    /// new-levels popup.
    /// </summary>
    public void activatePopup()
    {
        openBatches();
        LevelsMap.UpdateMapLevels();
        // The timer reads the stage again, to count to the batch after.
        newLevels.SendMessage("Start");
        GameObject.Find("Canvas").transform.Find("NewLevels").gameObject.SetActive(true);
    }

    /// <summary>
    /// Schedules the notification that tells the player when the next batch opens.
    /// </summary>
    public void notification()
    {
        int stage = findStage();
        if (stage >= level.Length - 1)
        {
            return;
        }
        long delay = (long)(DateTime.Parse(unlockDates[stage], CultureInfo.InvariantCulture) - DateTime.Now).TotalMilliseconds;
        if (delay > 0)
        {
            Notification notify = new Notification("New Levels", Lean.LeanLocalization.GetTranslationText("New Levels"), Lean.LeanLocalization.GetTranslationText("New levels are waiting for you!"));
            NotificationManager.ShowNotification(2, notify, delay, -1L);
        }
    }
}
