/*
 * Handles taps on a map chest and decides which popup it opens. Start caches LevelBoxPopup and
 * Claimscreen under Canvas. OpenChestGift compares the next level with the level the current chest
 * requires. It then either fills Claimscreen's ChestGift with a generated reward and shows it, or
 * shows LevelBoxPopup with a localized message naming the level to unlock. OpenStarBox takes the
 * claim path without that level check.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestMap : MonoBehaviour {
    public static ChestMap instance;
    GameObject GiftScreen, claimScreen;
    public int claimlevel=0;
    int[] rwrd;
    void Awake()
    {
        // The first ChestMap to wake becomes the shared instance; later ones leave it in place and
        // are not destroyed.
        if (instance == null)
        {
            instance = this;
        }
    }
    // Use this for initialization
    void Start () {
        // Canvas must be active when Start runs, because GameObject.Find skips inactive objects;
        // the two screens may be inactive, since transform.Find reaches them. OpenChestGift and
        // OpenStarBox depend on these fields being set.
        GiftScreen = GameObject.Find("Canvas").transform.Find("LevelBoxPopup").gameObject;
        claimScreen = GameObject.Find("Canvas").transform.Find("Claimscreen").gameObject;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Unity calls this only for objects that have a collider. Any active object tagged UI blocks
    /// the tap, because FindWithTag ignores inactive objects.
    /// </summary>
    void OnMouseDown()
    {
        GameObject openPopup = null;
        if (GameObject.FindWithTag("UI") != null)
        {
            openPopup = GameObject.FindWithTag("UI");
        }

        if (openPopup == null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
            // Through the chest manager, which moves on to the next chest once this one is taken.
            LevelChestManager.instance.openChest();
        }
    }

    void OnPress(bool press)
    {
        if (press) return;
        
    }


    void OnEnable()
    {
    }

    /// <summary>
    /// For example, lastOpenedLevel 9 with a required level of 10 gives 10 &gt;= 10, so the claim
    /// screen opens. With lastOpenedLevel 8, 9 &lt; 10, so the popup asks for level 10. A missing
    /// ChestLevel key reads as 0 and selects levelNumbers[0].
    /// </summary>
    public void OpenChestGift(int chest, int reward1, int reward2, int buttons, int icons)
    {
        //True => Claim Etmek için Claim Panel'e yetecek seviyede. False=> Claim Etmek için Claim Panel'e yetmeyecek seviyede.
        
        if ((PlayerPrefs.GetInt("lastOpenedLevel") + 1) >= LevelChestManager.instance.levelNumbers[PlayerPrefs.GetInt("ChestLevel")])
        {
            // Entries 2 and 3 go in as color ball then fire ball, matching
            // ChestGift.OpenChestGift's order. Chest 1 is the level box.
            rwrd = RewardPool.generateReward();
            // The amounts are kept because this ChestGift sits on the object named Claimscreen,
            // and the call comes before the screen is activated. rwrd needs at least four entries.
            claimScreen.GetComponent<ChestGift>().OpenChestGift(rwrd[0], rwrd[1], rwrd[2], rwrd[3], 1);
            claimScreen.SetActive(true);
        }
        else
        {
            GiftScreen.gameObject.SetActive(true);
            // Passes the required level itself, not the player's current level.
            TextLocalization(LevelChestManager.instance.levelNumbers[PlayerPrefs.GetInt("ChestLevel")]);
        }
        
    }

    /// <summary>
    /// Skips the level check and shows chest 2, the star bank.
    /// </summary>
    public void OpenStarBox()
    {
            rwrd = RewardPool.generateReward();
            claimScreen.GetComponent<ChestGift>().OpenChestGift(rwrd[0], rwrd[1], rwrd[2], rwrd[3], 2);
            claimScreen.SetActive(true);
    }

    void TextLocalization(int leveltext)
    {
        // Each listed language writes the same unlock message with the level number inserted. Any
        // other value leaves the text as it was.
        switch (PlayerPrefs.GetString("GameLanguage"))
        {
            case "Turkish":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Ödülü almak için " + leveltext + ". seviyeye ulaş.";
                break;
            case "French":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Pour prendre votre récompense, débloquez le niveau " + leveltext + ".";
                break;
            case "Spanish":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Para obtener tu regalo desbloquea el nivel " + leveltext + ".";
                break;
            case "Japanese":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "レベル " + leveltext + " のロックを解除して、ギフトを受け取ってください。";
                break;
            case "Portuguese":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Para obter seu presente, desbloqueie o nível " + leveltext + ".";
                break;
            case "Korean":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "선물을 가지려면, 레벨 " + leveltext + " 의 잠금을 해제하세요.";
                break;
            case "English":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "To take your gift, unlock level " + leveltext + ".";
                break;
            case "German":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Um dir dein Geschenk zu holen, schalte Level "+ leveltext + " frei.";
                break;
            case "Arabic":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "لأخذ هديتك، قم بإلغاء قفل المستوى " + leveltext + "";
                break;
            case "Russian":
                GiftScreen.transform.Find("Image").transform.Find("Text").GetComponent<Text>().text = "Чтобы получить подарок, открой уровень " + leveltext + ".";
                break;
        }

    }
}
