using UnityEngine;
using UnityEngine.UI;

public class ImageColor : MonoBehaviour
{
    //    https://docs.unity3d.com/es/current/ScriptReference/UI.Graphic-color.html
    // Update is called once per frame
    void Update()
    {
        // Channels are 0-1 floats, so 234/255 is about 0.918; alpha 1 is opaque.
        Color orange = new Color(234f/255f, 97f/255f, 90f/255f, 255f/255f);
        GetComponent<Image>().color = orange;
    }
}
