using UnityEngine;

/// <summary>
/// Every member is empty; OnDestroyEvent adds it to each object it spawns.
/// </summary>
public class WaitForDestroyComponent : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
