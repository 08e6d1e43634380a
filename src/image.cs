using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no runtime effect.
/// </summary>
public class image : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
