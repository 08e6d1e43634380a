/*
 * Keeps the screen awake, turns off multi-touch and caps the frame rate, then handles the exit and
 * tutorial panels under the Canvas object and the rewarded-video button. Panels are reached by
 * fixed names: Canvas, then Exit or tutofacebok. Renaming any of them breaks these lookups. Escape
 * hides an open UI-tagged panel or opens the exit panel, and Close hides the exit panel before the
 * tutorial one.
 */
using UnityEngine;
using UnityEngine.UI;


public class neversleep : MonoBehaviour
{
    [SerializeField]
    int vall;
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Overwrites the serialized value before Kosullar runs. Since 22 is neither 1 nor 2,
        // Kosullar prints 3.
        vall = 22;
        Input.multiTouchEnabled = false;//çok kullanımı ekrana aktarma    
        Kosullar();
        Application.targetFrameRate = 50;

    }
    void OnEnable()
    {
        // Only the object named Exit reacts. Each time it is enabled, it shows Reward or RewardOff
        // to match the current video readiness.
        switch (gameObject.name)
        {
            case "Exit":
                if (AMR.AMRSDK.isRewardedVideoReady())
                {
                    GameObject.Find("Canvas").transform.Find("Exit").transform.Find("Image").transform.Find("Reward").gameObject.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("Exit").transform.Find("Image").transform.Find("RewardOff").gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Find("Canvas").transform.Find("Exit").transform.Find("Image").transform.Find("Reward").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("Exit").transform.Find("Image").transform.Find("RewardOff").gameObject.SetActive(true);
                }
                break;


        }
    }
    public void Close()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);

        if (GameObject.Find("Canvas").transform.Find("Exit").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Exit").gameObject.SetActive(false);//kapatacak ontın gameobjesi vereceğiz close
        }
        else if (GameObject.Find("Canvas").transform.Find("tutofacebok").gameObject.activeSelf)
        {

            GameObject.Find("Canvas").transform.Find("tutofacebok").gameObject.SetActive(false);//kapatacak ontın gameobjesi vereceğiz close
        }
    }

    public void CloseApp()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        Application.Quit();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))//x ile kapatma için
        {
            GameObject target=null;
            // FindWithTag returns only an active object. When no UI panel is open, target stays
            // null and Escape opens the exit panel.
            if (GameObject.FindWithTag("UI")!=null)
            {
                    target=GameObject.FindWithTag("UI");
            }                

             if (target!=null)
             {
                target.gameObject.SetActive(false);
             }
            else if (target==null)
            {
                GameObject.Find("Canvas").transform.Find("Exit").gameObject.SetActive(true);
            }
        }
    }

    void Kosullar()
    {
        var vallcom = vall == 1 ? 1 : vall == 2 ? 2 : 3;
        print(vallcom);
    }


    public void ShowRewarded()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
            // Stores the award flag as 1 before asking the SDK to show the video.
            PlayerPrefs.SetInt("RewardedVideoAwards", 1);
            AMR.AMRSDK.showRewardedVideo();
        }
        else
        {
            Debug.Log("unity-script: IronSource.Agent.isRewardedVideoAvailable - False");
        }

    }
}
