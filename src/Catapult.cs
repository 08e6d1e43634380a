/*
 * Turns this object toward the pointer while the line's draw flag is set during play, and
 * otherwise eases it back toward defaultPos.
 */
using UnityEngine;

public class Catapult : MonoBehaviour
{
    public GameObject Line;
    public float speed;
    public Vector2 defaultPos = new Vector2(0, 1);

    void OnEnable()
    {
    }

    void Update()
    {
        if (Line.GetComponent<DrawLine>().draw && GamePlay.Instance.GameStatus == GameState.Playing)
        {
            faceMouse();
        }
        else
        {
            transform.up = Vector2.Lerp(transform.up, defaultPos, 0.1f);
        }
    }

    void faceMouse()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);

        Vector2 dir = new Vector2(mousePos.x - transform.position.x, mousePos.y - transform.position.y);
        // Moves 10% of the remaining way each frame, so the turn rate depends on the frame rate.
        transform.up = Vector2.Lerp(transform.up, dir, 0.1f);
    }
}
