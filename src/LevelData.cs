using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current level's settings, read from its level file (a text resource "Levels/N", or
/// "RewardLevels_K/N" in the reward game). The file has six lines of settings, then the rows of the
/// grid from the top, one token per cell: 0 for an empty cell, else a BallColor number.
///
///     mode Vertical
///     moves 25
///     colors 4
///     stars 1000 2000 3000
///     powerups 1 1 1 1
///     missions Score 500
///     1 1 2 2 3 3 4 4 1 1 2
///     ...
/// </summary>
public static class LevelData
{
    public static ModeGame mode = ModeGame.Vertical;

    /// <summary>Moves left.</summary>
    public static int LimitAmount;

    /// <summary>How many of blue, green, red, purple and yellow the launcher may give.</summary>
    public static int colors = 4;

    /// <summary>The scores for one, two and three stars.</summary>
    public static int[] stars = new int[] { 0, 0, 0 };

    /// <summary>Per lamp (FIRE, WATER, GROW, VENDA): 0 hides that lamp.</summary>
    public static int[] powerups = new int[] { 1, 1, 1, 1 };

    public static List<Mission> requestMissions = new List<Mission>();

    /// <summary>The grid from the top row, as BallColor numbers (0 for empty).</summary>
    public static List<int[]> map = new List<int[]>();

    /// <summary>The level file's text, or null when there is none.</summary>
    public static string LoadText(int level)
    {
        int rewardGroup = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
        string path = PlayerPrefs.GetInt("RewadLevels") == 5 ? "RewardLevels_" + rewardGroup + "/" + level : "Levels/" + level;
        TextAsset text = Resources.Load(path) as TextAsset;
        return text == null ? null : text.text;
    }

    /// <summary>
    /// Reads the level's settings and grid; false when the level has no file.
    /// </summary>
    public static bool LoadLevel(int level)
    {
        string text = LoadText(level);
        if (text == null)
        {
            return false;
        }
        string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        map.Clear();
        requestMissions = new List<Mission>();
        foreach (string line in lines)
        {
            string[] tokens = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
            {
                continue;
            }
            switch (tokens[0])
            {
                case "mode":
                    mode = (ModeGame)Enum.Parse(typeof(ModeGame), tokens[1]);
                    break;
                case "moves":
                    LimitAmount = int.Parse(tokens[1]);
                    break;
                case "colors":
                    colors = int.Parse(tokens[1]);
                    break;
                case "stars":
                    stars = Numbers(tokens);
                    break;
                case "powerups":
                    powerups = Numbers(tokens);
                    break;
                case "missions":
                    for (int i = 1; i + 1 < tokens.Length; i += 2)
                    {
                        requestMissions.Add(new Mission(int.Parse(tokens[i + 1]), (MissionType)Enum.Parse(typeof(MissionType), tokens[i])));
                    }
                    break;
                default:
                    int[] row = new int[tokens.Length];
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        row[i] = int.Parse(tokens[i]);
                    }
                    map.Add(row);
                    break;
            }
        }
        return true;
    }

    private static int[] Numbers(string[] tokens)
    {
        int[] values = new int[tokens.Length - 1];
        for (int i = 1; i < tokens.Length; i++)
        {
            values[i - 1] = int.Parse(tokens[i]);
        }
        return values;
    }
}
