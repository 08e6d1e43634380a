/*
 * Sets the description text each time the object is enabled, after logging the current
 * LevelData.mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class RewardedDescription : MonoBehaviour {

	public Text description;
	void OnEnable ()
	{
        Debug.Log(LevelData.mode);
        // All nine listed modes use the same localized key, "REACH THE BASKET", so the text does
        // not depend on which of them is active; a mode not listed here leaves the text as it was.
        // The translation is fetched again on every enable.
        switch (LevelData.mode) {
            case ModeGame.Vertical:
                    description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Rounded:
                    description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Cage:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Chameleon:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Animals:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Egg:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.GiantBall:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.SpiderWeb:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;
            case ModeGame.Key:
                description.text = Lean.LeanLocalization.GetTranslationText("REACH THE BASKET");
                break;

        }
	    
		
	}
	/// <summary>
	/// OnDisable and Update are empty.
	/// </summary>
	void OnDisable(){


	}

	// Update is called once per frame
	void Update () {
	
	}
}
