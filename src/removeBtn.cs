using UnityEngine;
using UnityEngine.UI;

#if UNITY_ANDROID || UNITY_IOS
using Facebook.Unity;
#endif


public class removeBtn : MonoBehaviour
{

    void Start()
    {
       if(PlayerPrefs.GetInt("remove_ads")==5)
        {

        }
    }


    void Update()
    {
      
    }



}
