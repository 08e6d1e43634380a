using UnityEngine;

/// <summary>
/// The aim line, shown from the launcher to the pointer while the player holds.
/// </summary>
public class DrawLine : MonoBehaviour
{
    public static DrawLine _instance;

    public bool draw;

    void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        LineRenderer line = GetComponent<LineRenderer>();
        if (line == null)
        {
            return;
        }
        line.enabled = draw;
        if (draw)
        {
            line.SetPosition(0, mainscript.Instance.boxCatapult.transform.position);
            line.SetPosition(1, Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
}
