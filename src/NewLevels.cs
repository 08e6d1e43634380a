/*
 * Each time it is enabled, shows the stars earned on all map levels against three stars for each
 * of GetTotalLevel() − 1 levels, and hides the completion prompt when every star is earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewLevels : MonoBehaviour {

	public Text TotalStarCount;
	public Text CompleteLevels;
	public Transform TotalStarObj;
	public Transform star;

	public int StarCount;
	void OnEnable () {
		int levelCount = LevelUnlockManager.instance.GetTotalLevel () - 1 ;
		// For example, GetTotalLevel() of 11 gives 10 × 3 = 30 possible stars.
		int totalstar = levelCount * 3;
		foreach (MapLevel maplevels in LevelsMap._instance.GetMapLevels ()) {
			// StarCount adds onto its previous value, which is why OnDisable resets it to 0.
			StarCount = StarCount + maplevels.StarsCount;
		}
		TotalStarCount.text = StarCount + "/" +  totalstar.ToString ();
		if (StarCount == totalstar) {
			CompleteLevels.gameObject.SetActive (false);
			// Only the object named NewLevels2 also moves its star to y 0 and the total to y −9.
			if (this.gameObject.name == "NewLevels2") {
				star.transform.localPosition = new Vector3 (star.transform.localPosition.x, 0, star.transform.localPosition.z);
				TotalStarObj.localPosition = new Vector3 (TotalStarObj.localPosition.x, -9, TotalStarObj.localPosition.z);
			}
		}
		LevelUnlockManager.instance.notification ();

	}
	void OnDisable()
	{
		StarCount = 0;
	}
}
