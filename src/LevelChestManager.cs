/*
 * Tracks which chest reward the player has reached and drives its open and locked buttons and
 * their localized labels. The PlayerPrefs key "ChestLevel" holds an index into levelNumbers: the
 * next chest, whose level threshold is compared against "lastOpenedLevel" + 1. Start seeds or
 * reads that index and picks which button shows. openChest grants the gift through ChestMap when
 * the threshold is met and advances the index a second later via checkChestLevel; otherwise it
 * shows a popup naming the required level. Each of these methods ends in LocalizeButton, which
 * rewrites the labels in the language stored under "GameLanguage".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelChestManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Start; later instances leave it unchanged.
    /// </summary>
    public static LevelChestManager instance;

    /// <summary>
    /// Level thresholds, one per chest, indexed by the stored "ChestLevel"; checkChestLevel stops
    /// at the first unreached entry, so they are expected in ascending order.
    /// </summary>
    public int[] levelNumbers;

    public GameObject tutorial;
    public GameObject tutorial2;

    public GameObject openButton;
    public GameObject closeButton;

    public Text levelNumber;

    public Text localizedPopupText;
    public Text localizedButtonText;

    public Text localizedTutoText;

    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        // On the first run checkChestLevel only writes index 0, so neither button is toggled on
        // that pass and both keep their scene state.
        if (!PlayerPrefs.HasKey ("ChestLevel"))
        {
            checkChestLevel();
        }
        else
        {
            // Example: threshold 10 with lastOpenedLevel 9 gives 10 <= 10, so the open button
            // shows and the locked one hides.
            if (levelNumbers[PlayerPrefs.GetInt("ChestLevel")] <= PlayerPrefs.GetInt("lastOpenedLevel") + 1)
            {
                openButton.SetActive(true);
                closeButton.SetActive(false);
            }
            else
            {
                openButton.SetActive(false);
                closeButton.SetActive(true);
            }
        }

        LocalizeButton();
    }

    /// <summary>
    /// Recomputes the stored index as the count of leading thresholds already reached. With
    /// levelNumbers {5, 10, 20} and lastOpenedLevel 9, entries 5 and 10 pass (writing 1, then 2)
    /// and 20 stops the loop, leaving ChestLevel at 2. When no key exists yet, it just writes 0 and
    /// stops.
    /// </summary>
    void checkChestLevel()
    {
        int count = 0;

        foreach (var level in levelNumbers)
        {
            if (PlayerPrefs.HasKey("ChestLevel"))
            {
                if(level <= PlayerPrefs.GetInt("lastOpenedLevel") + 1 )
                {
                    PlayerPrefs.SetInt("ChestLevel", count + 1);

                    Debug.Log("if");
                }
                else
                {
                    Debug.Log("else");
                    break;
                }
                
            }
            else
            {
                PlayerPrefs.SetInt("ChestLevel", 0);
                break;
            }

            count++;
        }

        // Relabels because the index may have moved.
        LocalizeButton();
    }

    /// <summary>
    /// Acts only when no object tagged UI is found, or the one found is named "LevelBoxTutorial2".
    /// This keeps the chest from opening over another popup while still allowing the tutorial step.
    /// </summary>
    public void openChest()
    {
        GameObject openPopup = null;

        if (GameObject.FindWithTag("UI") != null)
        {
            openPopup = GameObject.FindWithTag("UI");
        }

        if (openPopup == null || openPopup.name == "LevelBoxTutorial2")
        {

            Debug.Log(PlayerPrefs.GetInt("lastOpenedLevel"));

            // The same threshold test as Start, with the comparison written the other way round.
            if (PlayerPrefs.GetInt("lastOpenedLevel") + 1 >= levelNumbers[PlayerPrefs.GetInt("ChestLevel")])
            {
                openButton.SetActive(false);
                closeButton.SetActive(true);

                SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
                ChestMap.instance.OpenChestGift(0, 0, 0, 0, 0);

                // The index advances only after this one-second delay, so the LocalizeButton call
                // at the end of this method still shows the old level. checkChestLevel relabels
                // once it has moved the index.
                Invoke("checkChestLevel", 1f);

            }
            else
            {
                SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
                // In the locked case the same ChestMap call runs, then LocalizePopup fills in the
                // level still needed.
                ChestMap.instance.OpenChestGift(0, 0, 0, 0, 0);

                LocalizePopup();
            }

        }

        
        // Runs even when the popup check above skipped everything else.
        LocalizeButton();
    }


    /// <summary>
    /// Writes the locked-chest message for the current threshold; a language not listed here leaves
    /// the text unchanged.
    /// </summary>
    void LocalizePopup()
    {

        int levelCount = levelNumbers[PlayerPrefs.GetInt("ChestLevel")];

        switch (PlayerPrefs.GetString("GameLanguage"))
        {
            case "Turkish":
                localizedPopupText.text = "Ödülü almak için " + levelCount + ". seviyeye ulaş.";
                break;
            case "French":
                localizedPopupText.text = "Pour prendre votre récompense, débloquez le niveau " + levelCount + ".";
                break;
            case "Spanish":
                localizedPopupText.text = "Para obtener tu regalo desbloquea el nivel " + levelCount + ".";
                break;
            case "Japanese":
                localizedPopupText.text = "レベル " + levelCount + " のロックを解除して、ギフトを受け取ってください。";
                break;
            case "Portuguese":
                localizedPopupText.text = "Para obter seu presente, desbloqueie o nível " + levelCount + ".";
                break;
            case "Korean":
                localizedPopupText.text = "선물을 가지려면, 레벨 " + levelCount + " 의 잠금을 해제하세요.";
                break;
            case "English":
                localizedPopupText.text = "To take your gift, unlock level " + levelCount + ".";
                break;
            case "Chinese":
                localizedPopupText.text = "要领取礼物，请先解锁第 " + levelCount + "关"; // 中文
                break;
            case "German":
                localizedPopupText.text = "Um dir dein Geschenk zu holen, schalte Level " + levelCount + " frei.";
                break;
            case "Arabic":
                localizedPopupText.text = levelCount + "لأخذ هديتك، قم بإلغاء قفل المستوى";
                break;
            case "Russian":
                localizedPopupText.text = "Чтобы получить подарок, открой уровень " + levelCount;
                break;
        }
    }

    /// <summary>
    /// Sets three labels to the current threshold. The first is the Text on closeButton's fifth
    /// child, so that button needs at least five children. The tutorial and button labels use the
    /// same wording with a line break inserted. A language not listed leaves all three unchanged.
    /// </summary>
    void LocalizeButton()
    {

        int levelCount = levelNumbers[PlayerPrefs.GetInt("ChestLevel")];
        GameObject whiteText = closeButton.transform.GetChild(4).gameObject;

        switch (PlayerPrefs.GetString("GameLanguage"))
        {
            case "Turkish":

                whiteText.GetComponent<Text>().text = levelCount + ". SEVİYEYE ULAŞ";

                localizedTutoText.text = levelCount + ". \nSEVİYEYE ULAŞ";

                localizedButtonText.text = levelCount + ". \nSEVİYEYE ULAŞ";

                break;
            case "French":

                whiteText.GetComponent<Text>().text = "Atteins le niveau " + levelCount + ".";

                localizedTutoText.text = "Atteins le niveau\n " + levelCount + ".";

                localizedButtonText.text = "Atteins le niveau\n " + levelCount + ".";

                break;
            case "Spanish":

                whiteText.GetComponent<Text>().text = "Llega al nivel " + levelCount + ".";

                localizedTutoText.text = "Llega al nivel\n " + levelCount + ".";

                localizedButtonText.text = "Llega al nivel\n " + levelCount + ".";

                break;
            case "Japanese":

                whiteText.GetComponent<Text>().text = "レベル" + levelCount + "に到達.";

                localizedTutoText.text = "レベル" + levelCount + "\nに到達.";

                localizedButtonText.text = "レベル" + levelCount + "\nに到達.";

                break;
            case "Portuguese":

                whiteText.GetComponent<Text>().text = "Alcance o nível " + levelCount + ".";

                localizedTutoText.text = "Alcance o nível\n " + levelCount + ".";

                localizedButtonText.text = "Alcance o nível\n " + levelCount + ".";

                break;
            case "Korean":

                whiteText.GetComponent<Text>().text = "레벨  " + levelCount + "에 도달하세요";

                localizedTutoText.text = "레벨\n " + levelCount + "에 도달하세요";

                localizedButtonText.text = "레벨\n " + levelCount + "에 도달하세요";

                break;
            case "English":

                whiteText.GetComponent<Text>().text = "REACH LEVEL " + levelCount + ".";

                localizedTutoText.text = "REACH LEVEL\n " + levelCount + ".";

                localizedButtonText.text = "REACH LEVEL\n " + levelCount + ".";

                break;
            case "Chinese":


                whiteText.GetComponent<Text>().text = "达到第 " + levelCount + "关"; // 中文

                localizedTutoText.text = "达到第\n " + levelCount + "关";

                localizedButtonText.text = "达到第\n " + levelCount + "关";


                break;
            case "German":

                whiteText.GetComponent<Text>().text = "Erreiche Level  " + levelCount + ".";

                localizedTutoText.text = "Erreiche Level\n " + levelCount + ".";

                localizedButtonText.text = "Erreiche Level\n " + levelCount + ".";


                break;
            case "Arabic":

                 whiteText.GetComponent<Text>().text = "الوصول إلى المستوى " + levelCount + ".";

                localizedTutoText.text = "الوصول إلى المستوى\n " + levelCount + ".";

                localizedButtonText.text = "الوصول إلى المستوى\n " + levelCount + ".";

                break;
            case "Russian":


                whiteText.GetComponent<Text>().text = "ДОЙТИ ДО УРОВНЯ " + levelCount + ".";

                localizedTutoText.text = "ДОЙТИ ДО УРОВНЯ\n " + levelCount + ".";

                localizedButtonText.text = "ДОЙТИ ДО УРОВНЯ\n " + levelCount + ".";

                break;
        }
    }

}
