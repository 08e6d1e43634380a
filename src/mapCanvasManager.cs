/*
 * Sets up the level map screen when it loads and keeps the RewardGame object in step with saved
 * progress. Start reads the last opened level from PlayerPrefs and shows or hides the campaign,
 * daily reward, cross promo and lucky wheel buttons. It then advances the saved RG_number counter
 * when the level is one of the listed milestones. Update shows RewardGame on every frame that
 * RG_number is odd and hides it when it is even, so the value written in Start decides what the
 * player sees. PlayerPrefs keys carry this state between scenes, while the oneTime flag, set in
 * Start, lets Update's own milestone pass run once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Expects the scene to contain a GameObject named "Canvas" with direct children named DailyReward,
/// CrossPromoButton, LuckyWheelMapButton and RewardGame; every lookup below depends on those exact
/// names.
/// </summary>
public class mapCanvasManager : MonoBehaviour {
	/// <summary>
	/// Last opened level as read from PlayerPrefs; PlayerPrefs.GetInt returns 0 when the key was
	/// never saved, and 0 hides every level-gated button below.
	/// </summary>
	int level;
	/// <summary>
	/// Set in the Inspector and switched on or off only by CampaignButtonOpen; Start calls that
	/// method, so this must be assigned before the scene runs.
	/// </summary>
	public GameObject CampaignButton;
	int crownSession = 0;
	int gameSession = 0;

    /// <summary>
    /// Set true in Start and cleared once Update's milestone switch has run, so that switch
    /// executes at most once per scene load of this component.
    /// </summary>
    bool oneTime;

	/// <summary>
	/// Order matters here: level must be read before CampaignButtonOpen uses it, and the FirstPlay
	/// pass must write RG_number before the value is read into rg further down.
	/// </summary>
	void Start () {

		level = PlayerPrefs.GetInt("lastOpenedLevel");
		CampaignButtonOpen();
		// The daily reward is offered on the map once a day.
		GameObject dailyReward = GameObject.Find("Canvas").transform.Find("DailyReward").gameObject;
		// Transform.Find can reach an inactive child, which GameObject.Find cannot, so the panel
		// can be switched back on after being hidden; its visibility is decided only here, once
		// per Start.
		dailyReward.SetActive(dailyReward.GetComponent<DailyRewardManager>().isDailyRewardAvailable());

        Debug.Log("FB " + PlayerPrefs.GetInt("FirstPlay"));
      
            // A FirstPlay value of 5 triggers a pass that assigns RG_number straight from the
            // milestone table, whatever it held before; writing 6 afterwards keeps this branch
            // from running on later loads while the key stays 6.
            if(PlayerPrefs.GetInt("FirstPlay") == 5){
                // Milestones are 55 and 75, then every 25 levels from 100 to 2000. They come in
                // groups of three (two for the first and last groups) that share one odd value,
                // rising by 2 per group; for example level 275 falls in the 250–300 group and
                // stores 7.
                switch (PlayerPrefs.GetInt("lastOpenedLevel")){
            	case 55:
            	PlayerPrefs.SetInt("RG_number", 1);
            	break;
            	case 75:
                PlayerPrefs.SetInt("RG_number", 1);
            	break;
            	case 100:
                PlayerPrefs.SetInt("RG_number", 3);
            	break;
            	case 125:
            	PlayerPrefs.SetInt("RG_number", 3);
            	break;
            	case 150:
                PlayerPrefs.SetInt("RG_number", 3);
            	break;
            	case 175:
                PlayerPrefs.SetInt("RG_number", 5);
            	break;
            	case 200:
                PlayerPrefs.SetInt("RG_number", 5);
            	break;
            	case 225:
                PlayerPrefs.SetInt("RG_number", 5);
            	break;
            	case 250:
                PlayerPrefs.SetInt("RG_number", 7);
            	break;
            	case 275:
                PlayerPrefs.SetInt("RG_number", 7);
            	break;
            	case 300:
                PlayerPrefs.SetInt("RG_number", 7);
            	break;
            	case 325:
                PlayerPrefs.SetInt("RG_number", 9);
            	break;
            	case 350:
                PlayerPrefs.SetInt("RG_number", 9);
            	break;
            	case 375:
                PlayerPrefs.SetInt("RG_number", 9);
            	break;
            	case 400:
                PlayerPrefs.SetInt("RG_number", 11);
            	break;
            	case 425:
                PlayerPrefs.SetInt("RG_number", 11);
            	break;
            	case 450:
                PlayerPrefs.SetInt("RG_number", 11);
            	break;
            	case 475:
                PlayerPrefs.SetInt("RG_number", 13);
            	break;
            	case 500:
                PlayerPrefs.SetInt("RG_number", 13);
            	break;
            	case 525:
                PlayerPrefs.SetInt("RG_number", 13);
            	break;
            	case 550:
                PlayerPrefs.SetInt("RG_number", 15);
            	break;
            	case 575:
                PlayerPrefs.SetInt("RG_number", 15);
            	break;
            	case 600:
                PlayerPrefs.SetInt("RG_number", 15);
            	break;
            	case 625:
                PlayerPrefs.SetInt("RG_number", 17);
            	break;
            	case 650:
                PlayerPrefs.SetInt("RG_number", 17);
            	break;
            	case 675:
                PlayerPrefs.SetInt("RG_number", 17);
            	break;
            	case 700:
                PlayerPrefs.SetInt("RG_number", 19);
            	break;
            	case 725:
                PlayerPrefs.SetInt("RG_number", 19);
            	break;
            	case 750:
                PlayerPrefs.SetInt("RG_number", 19);
            	break;
            	case 775:
                PlayerPrefs.SetInt("RG_number", 21);
            	break;
            	case 800:
                PlayerPrefs.SetInt("RG_number", 21);
            	break;
            	case 825:
                PlayerPrefs.SetInt("RG_number", 21);
            	break;
            	case 850:
                PlayerPrefs.SetInt("RG_number", 23);
            	break;
            	case 875:
                PlayerPrefs.SetInt("RG_number", 23);
            	break;
            	case 900:
                PlayerPrefs.SetInt("RG_number", 23);
            	break;
            	case 925:
                PlayerPrefs.SetInt("RG_number", 25);
            	break;
            	case 950:
                PlayerPrefs.SetInt("RG_number", 25);
            	break;
            	case 975:
                PlayerPrefs.SetInt("RG_number", 25);
            	break;
            	case 1000:
                PlayerPrefs.SetInt("RG_number", 27);
            	break;
            	case 1025:
                PlayerPrefs.SetInt("RG_number", 27);
            	break;
            	case 1050:
                PlayerPrefs.SetInt("RG_number", 27);
            	break;
            	case 1075:
                PlayerPrefs.SetInt("RG_number", 29);
            	break;
            	case 1100:
                PlayerPrefs.SetInt("RG_number", 29);
            	break;
            	case 1125:
                PlayerPrefs.SetInt("RG_number", 29);
            	break;
            	case 1150:
                PlayerPrefs.SetInt("RG_number", 31);
            	break;
            	case 1175:
                PlayerPrefs.SetInt("RG_number", 31);
            	break;
            	case 1200:
                PlayerPrefs.SetInt("RG_number", 31);
            	break;
            	case 1225:
                PlayerPrefs.SetInt("RG_number", 33);
            	break;
            	case 1250:
                PlayerPrefs.SetInt("RG_number", 33);
            	break;
            	case 1275:
                PlayerPrefs.SetInt("RG_number", 33);
            	break;
            	case 1300:
                PlayerPrefs.SetInt("RG_number", 35);
            	break;
            	case 1325:
                PlayerPrefs.SetInt("RG_number", 35);
            	break;
            	case 1350:
                PlayerPrefs.SetInt("RG_number", 35);
            	break;
            	case 1375:
                PlayerPrefs.SetInt("RG_number", 37);
            	break;
            	case 1400:
                PlayerPrefs.SetInt("RG_number", 37);
            	break;
            	case 1425:
                PlayerPrefs.SetInt("RG_number", 37);
            	break;
            	case 1450:
                PlayerPrefs.SetInt("RG_number", 39);
            	break;
            	case 1475:
                PlayerPrefs.SetInt("RG_number", 39);
            	break;
            	case 1500:
                PlayerPrefs.SetInt("RG_number", 39);
            	break;
            	case 1525:
                PlayerPrefs.SetInt("RG_number", 41);
            	break;
            	case 1550:
                PlayerPrefs.SetInt("RG_number", 41);
            	break;
            	case 1575:
                PlayerPrefs.SetInt("RG_number", 41);
            	break;
            	case 1600:
                PlayerPrefs.SetInt("RG_number", 43);
            	break;
            	case 1625:
                PlayerPrefs.SetInt("RG_number", 43);
            	break;
            	case 1650:
                PlayerPrefs.SetInt("RG_number", 43);
            	break;
            	case 1675:
                PlayerPrefs.SetInt("RG_number", 45);
            	break;
            	case 1700:
                PlayerPrefs.SetInt("RG_number", 45);
            	break;
            	case 1725:
                PlayerPrefs.SetInt("RG_number", 45);
            	break;
            	case 1750:
                PlayerPrefs.SetInt("RG_number", 47);
            	break;
            	case 1775:
                PlayerPrefs.SetInt("RG_number", 47);
            	break;
            	case 1800:
                PlayerPrefs.SetInt("RG_number", 47);
            	break;
            	case 1825:
                PlayerPrefs.SetInt("RG_number", 49);
            	break;
            	case 1850:
                PlayerPrefs.SetInt("RG_number", 49);
            	break;
            	case 1875:
                PlayerPrefs.SetInt("RG_number", 49);
            	break;
            	case 1900:
                PlayerPrefs.SetInt("RG_number", 51);
            	break;
            	case 1925:
                PlayerPrefs.SetInt("RG_number", 51);
            	break;
            	case 1950:
                PlayerPrefs.SetInt("RG_number", 51);
            	break;
                case 1975:
                PlayerPrefs.SetInt("RG_number", 53);
                break;
                case 2000:
                PlayerPrefs.SetInt("RG_number", 53);
                break;
            	// Any level not in the table leaves RG_number unchanged.
            	default:
            	break;
            	}
	    PlayerPrefs.SetInt("FirstPlay", 6);
            }

        // Read after the FirstPlay pass, so rg already reflects anything it wrote; for example,
        // with FirstPlay 5 at level 100, rg is 3 here and none of the even checks below match.
        int rg = PlayerPrefs.GetInt("RG_number");

        // Re-read from the same key; nothing above writes lastOpenedLevel, so this equals the
        // value CampaignButtonOpen used.
        level = PlayerPrefs.GetInt("lastOpenedLevel");
        oneTime = true;

    	Debug.Log("<color=green>" + "rg_number:" + "</color>" + rg);

        // Because && binds tighter than ||, each clause pairs one milestone level with one stored
        // value. A group's odd value is written only when RG_number holds the even number just
        // below it: level 125 with rg 2 becomes 3. Level 125 with rg 4, or any level that is not a
        // milestone, leaves RG_number as it is.
        if(level == 55 && rg == 0 || level == 75 && rg == 0){ //1
        PlayerPrefs.SetInt("RG_number", 1);
        }
        else if(level == 100 && rg == 2 || level == 125 && rg == 2 || level == 150 && rg == 2){ //3
        PlayerPrefs.SetInt("RG_number", 3);
        }
        else if(level == 175 && rg == 4 || level == 200 && rg == 4 || level == 225 && rg == 4){ //5
        PlayerPrefs.SetInt("RG_number", 5);
        }
        else if(level == 250 && rg == 6 || level == 275 && rg == 6 || level == 300 && rg == 6){ //7
        PlayerPrefs.SetInt("RG_number", 7);
        }
        else if(level == 325 && rg == 8 || level == 350 && rg == 8 || level == 375 && rg == 8){ //9
        PlayerPrefs.SetInt("RG_number", 9);
        }
        else if(level == 400 && rg == 10 || level == 425 && rg == 10 || level == 450 && rg == 10){ //11
        PlayerPrefs.SetInt("RG_number", 11);
        }
        else if(level == 475 && rg == 12 || level == 500 && rg == 12 || level == 525 && rg == 12){ //13
        PlayerPrefs.SetInt("RG_number", 13);
        }
        else if(level == 550 && rg == 14 || level == 575 && rg == 14 || level == 600 && rg == 14){ //15
        PlayerPrefs.SetInt("RG_number", 15);
        }
        else if(level == 625 && rg == 16 || level == 650 && rg == 16 || level == 675 && rg == 16){ //17
        PlayerPrefs.SetInt("RG_number", 17);
        }
        else if(level == 700 && rg == 18 || level == 725 && rg == 18 || level == 750 && rg == 18){ //19
        PlayerPrefs.SetInt("RG_number", 19);
        }
        else if(level == 775 && rg == 20 || level == 800 && rg == 20 || level == 825 && rg == 20){ //21
        PlayerPrefs.SetInt("RG_number", 21);
        }
        else if(level == 850 && rg == 22 || level == 875 && rg == 22 || level == 900 && rg == 22){ //23
        PlayerPrefs.SetInt("RG_number", 23);
        }
        else if(level == 925 && rg == 24 || level == 950 && rg == 24 || level == 975 && rg == 24){ //25
        PlayerPrefs.SetInt("RG_number", 25);
        }
        else if(level == 1000 && rg == 26 || level == 1025 && rg == 26 || level == 1050 && rg == 26){ //27
        PlayerPrefs.SetInt("RG_number", 27);
        }
        else if(level == 1075 && rg == 28 || level == 1100 && rg == 28 || level == 1125 && rg == 28){ //29
        PlayerPrefs.SetInt("RG_number", 29);
        }
        else if(level == 1150 && rg == 30 || level == 1175 && rg == 30 || level == 1200 && rg == 30){ //31
        PlayerPrefs.SetInt("RG_number", 31);
        }
        else if(level == 1225 && rg == 32 || level == 1250 && rg == 32 || level == 1275 && rg == 32){ //33
        PlayerPrefs.SetInt("RG_number", 33);
        }
        else if(level == 1300 && rg == 34 || level == 1325 && rg == 34 || level == 1350 && rg == 34){ //35
        PlayerPrefs.SetInt("RG_number", 35);
        }
        else if(level == 1375 && rg == 36 || level == 1400 && rg == 36 || level == 1425 && rg == 36){ //37
        PlayerPrefs.SetInt("RG_number", 37);
        }
        else if(level == 1450 && rg == 38 || level == 1475 && rg == 38 || level == 1500 && rg == 38){ //39
        PlayerPrefs.SetInt("RG_number", 39);
        }
        else if(level == 1525 && rg == 40 || level == 1550 && rg == 40 || level == 1575 && rg == 40){ //41
        PlayerPrefs.SetInt("RG_number", 41);
        }
        else if(level == 1600 && rg == 42 || level == 1625 && rg == 42 || level == 1650 && rg == 42){ //43
        PlayerPrefs.SetInt("RG_number", 43);
        }
        else if(level == 1675 && rg == 44 || level == 1700 && rg == 44 || level == 1725 && rg == 44){ //45
        PlayerPrefs.SetInt("RG_number", 45);
        }
        else if(level == 1750 && rg == 46 || level == 1775 && rg == 46 || level == 1800 && rg == 46){ //47
        PlayerPrefs.SetInt("RG_number", 47);
        }
        else if(level == 1825 && rg == 48 || level == 1850 && rg == 48 || level == 1875 && rg == 48){ //49
        PlayerPrefs.SetInt("RG_number", 49);
        }
        else if(level == 1900 && rg == 50 || level == 1925 && rg == 50 || level == 1950 && rg == 50){ //51
        PlayerPrefs.SetInt("RG_number", 51);
        }
        else if(level == 1975 && rg == 52 || level == 2000 && rg == 52){ //53
        PlayerPrefs.SetInt("RG_number", 53);
        }

        // The cross promo button is shown from level 30 up and hidden below it; the activeSelf
        // checks skip SetActive when the state already matches.
        if(level >= 30){ //cross promo

           if(!GameObject.Find("Canvas").transform.Find("CrossPromoButton").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("CrossPromoButton").gameObject.SetActive(true);
           }

        }
        else{

         if(GameObject.Find("Canvas").transform.Find("CrossPromoButton").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("CrossPromoButton").gameObject.SetActive(false);
           }

        }



        // The lucky wheel button follows the same show/hide pattern, with a threshold of level 3.
        if(level >= 3){ //LWbutton

            if(!GameObject.Find("Canvas").transform.Find("LuckyWheelMapButton").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("LuckyWheelMapButton").gameObject.SetActive(true);
            }
        }
        else{

        if(GameObject.Find("Canvas").transform.Find("LuckyWheelMapButton").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("LuckyWheelMapButton").gameObject.SetActive(false);
            }
        }


	}

	/// <summary>
	/// Shows CampaignButton while level lies inside one of the inclusive windows below and hides it
	/// otherwise; for example level 95 falls in 90–100 and shows it, while level 101 hides it. The
	/// windows rise in order and do not overlap, so at most one branch applies.
	/// </summary>
	void CampaignButtonOpen(){
		if(level >= 12 && level <= 15){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 90 && level <= 100){
		   CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 160 && level <= 165){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 300 && level <= 310){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 410 && level <= 420){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 570 && level <= 580){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 710 && level <= 720){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 920 && level <= 930){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 1150 && level <= 1160){
			CampaignButton.gameObject.SetActive(true);
		}
		else if(level >= 1410 && level <= 1420){
			CampaignButton.gameObject.SetActive(true);
		}
		else{
			CampaignButton.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Writes a fixed value into InitScript's static RestLifeTimer4 field.
    /// </summary>
    void restTimer(){
      InitScriptName.InitScript.RestLifeTimer4 = 129600;
    }
	
	/// <summary>
	/// Runs every frame: RewardGame is active exactly while RG_number is odd, so a change in the
	/// parity of RG_number made anywhere shows up on the next frame.
	/// </summary>
	void Update () {

       // An unset RG_number reads as 0, which is even and hides RewardGame.
       if(PlayerPrefs.GetInt("RG_number") % 2 != 0){

            if(!GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.SetActive(true);
            }



       }
       else{

        if(GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.activeSelf){
                GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.SetActive(false);
        }


       }

        // Runs only on the first frame after Start on which RewardGame is active, which is the
        // first frame with an odd RG_number. It rewrites RG_number from the same table Start uses,
        // so at a milestone the stored value becomes that level's group value. For example, level
        // 300 with RG_number 5 becomes 7, and the button stays shown because the result is still
        // odd.
        if(GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.activeSelf && oneTime){

            switch (PlayerPrefs.GetInt("lastOpenedLevel")){
            case 55:
            PlayerPrefs.SetInt("RG_number", 1);
            break;
            case 75:
            PlayerPrefs.SetInt("RG_number", 1);
            break;
            case 100:
            PlayerPrefs.SetInt("RG_number", 3);
            break;
            case 125:
            PlayerPrefs.SetInt("RG_number", 3);
            break;
            case 150:
            PlayerPrefs.SetInt("RG_number", 3);
            break;
            case 175:
            PlayerPrefs.SetInt("RG_number", 5);
            break;
            case 200:
            PlayerPrefs.SetInt("RG_number", 5);
            break;
            case 225:
            PlayerPrefs.SetInt("RG_number", 5);
            break;
            case 250:
            PlayerPrefs.SetInt("RG_number", 7);
            break;
            case 275:
            PlayerPrefs.SetInt("RG_number", 7);
            break;
            case 300:
            PlayerPrefs.SetInt("RG_number", 7);
            break;
            case 325:
            PlayerPrefs.SetInt("RG_number", 9);
            break;
            case 350:
            PlayerPrefs.SetInt("RG_number", 9);
            break;
            case 375:
            PlayerPrefs.SetInt("RG_number", 9);
            break;
            case 400:
            PlayerPrefs.SetInt("RG_number", 11);
            break;
            case 425:
            PlayerPrefs.SetInt("RG_number", 11);
            break;
            case 450:
            PlayerPrefs.SetInt("RG_number", 11);
            break;
            case 475:
            PlayerPrefs.SetInt("RG_number", 13);
            break;
            case 500:
            PlayerPrefs.SetInt("RG_number", 13);
            break;
            case 525:
            PlayerPrefs.SetInt("RG_number", 13);
            break;
            case 550:
            PlayerPrefs.SetInt("RG_number", 15);
            break;
            case 575:
            PlayerPrefs.SetInt("RG_number", 15);
            break;
            case 600:
            PlayerPrefs.SetInt("RG_number", 15);
            break;
            case 625:
            PlayerPrefs.SetInt("RG_number", 17);
            break;
            case 650:
            PlayerPrefs.SetInt("RG_number", 17);
            break;
            case 675:
            PlayerPrefs.SetInt("RG_number", 17);
            break;
            case 700:
            PlayerPrefs.SetInt("RG_number", 19);
            break;
            case 725:
            PlayerPrefs.SetInt("RG_number", 19);
            break;
            case 750:
            PlayerPrefs.SetInt("RG_number", 19);
            break;
            case 775:
            PlayerPrefs.SetInt("RG_number", 21);
            break;
            case 800:
            PlayerPrefs.SetInt("RG_number", 21);
            break;
            case 825:
            PlayerPrefs.SetInt("RG_number", 21);
            break;
            case 850:
            PlayerPrefs.SetInt("RG_number", 23);
            break;
            case 875:
            PlayerPrefs.SetInt("RG_number", 23);
            break;
            case 900:
            PlayerPrefs.SetInt("RG_number", 23);
            break;
            case 925:
            PlayerPrefs.SetInt("RG_number", 25);
            break;
            case 950:
            PlayerPrefs.SetInt("RG_number", 25);
            break;
            case 975:
            PlayerPrefs.SetInt("RG_number", 25);
            break;
            case 1000:
            PlayerPrefs.SetInt("RG_number", 27);
            break;
            case 1025:
            PlayerPrefs.SetInt("RG_number", 27);
            break;
            case 1050:
            PlayerPrefs.SetInt("RG_number", 27);
            break;
            case 1075:
            PlayerPrefs.SetInt("RG_number", 29);
            break;
            case 1100:
            PlayerPrefs.SetInt("RG_number", 29);
            break;
            case 1125:
            PlayerPrefs.SetInt("RG_number", 29);
            break;
            case 1150:
            PlayerPrefs.SetInt("RG_number", 31);
            break;
            case 1175:
            PlayerPrefs.SetInt("RG_number", 31);
            break;
            case 1200:
            PlayerPrefs.SetInt("RG_number", 31);
            break;
            case 1225:
            PlayerPrefs.SetInt("RG_number", 33);
            break;
            case 1250:
            PlayerPrefs.SetInt("RG_number", 33);
            break;
            case 1275:
            PlayerPrefs.SetInt("RG_number", 33);
            break;
            case 1300:
            PlayerPrefs.SetInt("RG_number", 35);
            break;
            case 1325:
            PlayerPrefs.SetInt("RG_number", 35);
            break;
            case 1350:
            PlayerPrefs.SetInt("RG_number", 35);
            break;
            case 1375:
            PlayerPrefs.SetInt("RG_number", 37);
            break;
            case 1400:
            PlayerPrefs.SetInt("RG_number", 37);
            break;
            case 1425:
            PlayerPrefs.SetInt("RG_number", 37);
            break;
            case 1450:
            PlayerPrefs.SetInt("RG_number", 39);
            break;
            case 1475:
            PlayerPrefs.SetInt("RG_number", 39);
            break;
            case 1500:
            PlayerPrefs.SetInt("RG_number", 39);
            break;
            case 1525:
            PlayerPrefs.SetInt("RG_number", 41);
            break;
            case 1550:
            PlayerPrefs.SetInt("RG_number", 41);
            break;
            case 1575:
            PlayerPrefs.SetInt("RG_number", 41);
            break;
            case 1600:
            PlayerPrefs.SetInt("RG_number", 43);
            break;
            case 1625:
            PlayerPrefs.SetInt("RG_number", 43);
            break;
            case 1650:
            PlayerPrefs.SetInt("RG_number", 43);
            break;
            case 1675:
            PlayerPrefs.SetInt("RG_number", 45);
            break;
            case 1700:
            PlayerPrefs.SetInt("RG_number", 45);
            break;
            case 1725:
            PlayerPrefs.SetInt("RG_number", 45);
            break;
            case 1750:
            PlayerPrefs.SetInt("RG_number", 47);
            break;
            case 1775:
            PlayerPrefs.SetInt("RG_number", 47);
            break;
            case 1800:
            PlayerPrefs.SetInt("RG_number", 47);
            break;
            case 1825:
            PlayerPrefs.SetInt("RG_number", 49);
            break;
            case 1850:
            PlayerPrefs.SetInt("RG_number", 49);
            break;
            case 1875:
            PlayerPrefs.SetInt("RG_number", 49);
            break;
            case 1900:
            PlayerPrefs.SetInt("RG_number", 51);
            break;
            case 1925:
            PlayerPrefs.SetInt("RG_number", 51);
            break;
            case 1950:
            PlayerPrefs.SetInt("RG_number", 51);
            break;
            case 1975:
            PlayerPrefs.SetInt("RG_number", 53);
            break;
            case 2000:
            PlayerPrefs.SetInt("RG_number", 53);
            break;
            // Levels outside the table keep their current odd value.
            default:
            break;
            }

          // Cleared here, so if RewardGame is hidden and shown again in this scene, the table is
          // not applied a second time.
          oneTime = false;
        }

	}

}
