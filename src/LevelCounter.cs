using UnityEngine;

public class LevelCounter : MonoBehaviour
{
    public static LevelCounter THIS;
    public static int levelsCounted;



    // Use this for initialization
    void Start()
    {
        // This is assigned in Start, so THIS stays null until this object's first frame.
        THIS = this;
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
