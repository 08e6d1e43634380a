using System;
using System.Collections.Generic;
using System.Globalization;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: it does the engine's part. It loads "menu", runs frames, and takes the player's input
/// from standard input, one action a line; after each action it prints what the player sees.
/// </summary>
public static class Program
{
    const int FramesPerAction = 30;

    public static int Main(string[] args)
    {
        Debug.Sink = line => { if (Environment.GetEnvironmentVariable("GAME_LOG") != null) Console.Error.WriteLine(line); };
        Scenes.Register();
        SceneManager.LoadScene("menu");
        // The menu asks for consent to ads a second after it starts.
        Engine.Frames(3 * FramesPerAction);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            if (!Act(line.Split(new char[] { ' ' }, 2)))
            {
                Console.WriteLine("? " + line);
            }
            Engine.Frames(FramesPerAction);
            Print();
        }
        Engine.ApplicationQuit();
        return 0;
    }

    /// <summary>
    /// wait N (frames) | click PATH (a button, or an object's OnMouseDown) | shoot X Y (press and
    /// release at a world point) | press X Y | release X Y | key escape | gui LABEL
    /// </summary>
    static bool Act(string[] words)
    {
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                Engine.Frames(int.Parse(arg));
                return true;
            case "click":
                GameObject target = GameObject.Find(arg);
                if (target == null)
                {
                    return false;
                }
                if (!Engine.ClickButton(target))
                {
                    Engine.Click(target);
                }
                return true;
            case "shoot":
                Engine.PressMouse(Screen(arg));
                Engine.ReleaseMouse(Screen(arg));
                return true;
            case "press":
                Engine.PressMouse(Screen(arg));
                return true;
            case "release":
                Engine.ReleaseMouse(Screen(arg));
                return true;
            case "key":
                if (arg != "escape")
                {
                    return false;
                }
                Engine.PressKey(KeyCode.Escape);
                return true;
            case "gui":
                Engine.ClickGUI(arg);
                return true;
            default:
                return false;
        }
    }

    /// <summary>A point of the screen, given in world units from the camera's centre.</summary>
    static Vector3 Screen(string xy)
    {
        string[] p = xy.Split(' ');
        Vector3 world = new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture), 0f);
        if (Camera.main == null)
        {
            return world;
        }
        Vector3 camera = Camera.main.transform.position;
        return Camera.main.WorldToScreenPoint(world + new Vector3(camera.x, camera.y, 0f));
    }

    static void Print()
    {
        string scene = SceneManager.GetActiveScene().name;
        List<string> panels = new List<string>();
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            foreach (Transform child in canvas.transform)
            {
                // The dynamite offer is the one panel that the level's tutorial does not close.
                if ((child.tag == "UI" || child.name == "PreTutorial") && child.gameObject.activeSelf)
                {
                    panels.Add(child.name);
                }
            }
        }
        Console.WriteLine("scene {0} | panels [{1}] | lives {2} | gems {3} | level {4} | last opened {5}",
            scene, string.Join(", ", panels), InitScript.Lifes, InitScript.Gems, PlayerPrefs.GetInt("OpenLevel"), PlayerPrefs.GetInt("lastOpenedLevel"));
        if (scene == "game" && mainscript.Instance != null)
        {
            GameObject loaded = mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy;
            Console.WriteLine("  moves {0} | score {1} | status {2} | balls in grid {3} | loaded {4}",
                LevelData.LimitAmount, mainscript.Score, GamePlay.Instance.GameStatus, creatorBall.Instance.GridBalls().Count, loaded == null ? "-" : loaded.tag);
        }
        foreach (string error in Engine.Errors)
        {
            Console.WriteLine("  error: " + error.Split('\n')[0]);
        }
        Engine.Errors.Clear();
        foreach (string url in Application.OpenedUrls)
        {
            Console.WriteLine("  opened: " + url);
        }
        Application.OpenedUrls.Clear();
    }
}
