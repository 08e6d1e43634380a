// Stand-in for the SmartLevelsMap plugin's level map (LevelsMap, MapLevel, LevelReachedEventArgs,
// IMapProgressManager, DemoButton): map levels numbered from 1 that show the stars the progress
// manager gives; a click on a level that is reached (level 1, or one after a level with stars)
// raises LevelSelected with its number; a vertical drag scrolls the map's camera.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelReachedEventArgs : EventArgs
{
	public LevelReachedEventArgs(int number) { this.Number = number; }
	public int Number { get; private set; }
}

public interface IMapProgressManager
{
	int LoadLevelStarsCount(int level);
	void SaveLevelStarsCount(int level, int starsCount);
	void ClearLevelProgress(int level);
}

public class MapLevel : MonoBehaviour
{
	public int Number;
	public int StarsCount;
	public bool IsLocked;

	public void UpdateState(int starsCount, bool isLocked)
	{
		this.StarsCount = starsCount;
		this.IsLocked = isLocked;
	}

	private void OnMouseDown()
	{
		if (!this.IsLocked) LevelsMap.SelectLevel(this.Number);
	}
}

public class LevelsMap : MonoBehaviour
{
	public static LevelsMap _instance;
	public static event EventHandler<LevelReachedEventArgs> LevelSelected;
	public static event EventHandler<LevelReachedEventArgs> LevelReached;

	public bool StarsEnabled = true;
	public bool IsConfirmationEnabled;
	/// <summary>How far above its start the map's camera scrolls; the scene sets it.</summary>
	public float Height;
	private float pressedY;

	private void Awake() { _instance = this; }

	/// <summary>A vertical drag on the map (press, then release elsewhere) scrolls its camera by the
	/// drag, within the map's height.</summary>
	private void Update()
	{
		Camera camera = Camera.main;
		if (Input.GetMouseButtonDown(0)) this.pressedY = camera.ScreenToWorldPoint(Input.mousePosition).y;
		else if (Input.GetMouseButtonUp(0))
		{
			Vector3 position = camera.transform.position;
			position.y = Mathf.Clamp(position.y + this.pressedY - camera.ScreenToWorldPoint(Input.mousePosition).y, 0f, this.Height);
			camera.transform.position = position;
		}
	}

	private void Start() { UpdateMapLevels(); }

	private void OnDestroy() { if (_instance == this) _instance = null; }

	private static IMapProgressManager ProgressManager()
	{
		return FindObjectsOfType<MonoBehaviour>().OfType<IMapProgressManager>().FirstOrDefault();
	}

	public List<MapLevel> GetMapLevels()
	{
		return this.GetComponentsInChildren<MapLevel>(true).OrderBy(l => l.Number).ToList();
	}

	/// <summary>Reads each level's stars from the progress manager; a level is reached when the one before it has stars.</summary>
	public static void UpdateMapLevels()
	{
		if (_instance == null) return;
		IMapProgressManager progress = ProgressManager();
		int previousStars = 1;
		foreach (MapLevel level in _instance.GetMapLevels())
		{
			int stars = progress == null ? 0 : progress.LoadLevelStarsCount(level.Number);
			level.UpdateState(stars, level.Number > 1 && previousStars == 0);
			previousStars = stars;
		}
	}

	internal static void SelectLevel(int number)
	{
		if (LevelSelected != null) LevelSelected(_instance, new LevelReachedEventArgs(number));
	}

	public static void GoToLevel(int number)
	{
		if (LevelReached != null) LevelReached(_instance, new LevelReachedEventArgs(number));
	}

	public static void ClearAllProgress()
	{
		IMapProgressManager progress = ProgressManager();
		if (_instance == null || progress == null) return;
		foreach (MapLevel level in _instance.GetMapLevels()) progress.ClearLevelProgress(level.Number);
		UpdateMapLevels();
	}

	public static bool IsStarsEnabled() { return _instance != null && _instance.StarsEnabled; }

	public static bool GetIsConfirmationEnabled() { return _instance != null && _instance.IsConfirmationEnabled; }
}

public class DemoButton : MonoBehaviour
{
	public event EventHandler Click;

	private void OnMouseDown()
	{
		if (this.Click != null) this.Click(this, EventArgs.Empty);
	}
}
