using UnityEngine;

/// <summary>
/// Every member is empty, so adding this component has no effect.
/// </summary>
public class MoveUp : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerStay2D(Collider2D col)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
