/*
 * Removes a short-lived effect object after a delay: two seconds for the ivy bubble clone, one
 * second for anything else.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public bool ivyBubble;

    private void OnEnable()
    {       
        switch (gameObject.name)
        {
            case "ivy_bubble_destroy(Clone)":
                ivyBubble = true;
                Invoke("Hide", 2f);
                break;
            default:
                Invoke("Hide", 1f);
                break;
        }

    }       

    void Hide()
    {        
        // An ivy bubble whose parent is not tagged Mesh is kept and calls growUp on the parent's
        // ball; otherwise the object is destroyed.
        if(ivyBubble)
            if (gameObject.transform.parent.gameObject.tag != "Mesh")
            {
                gameObject.transform.parent.gameObject.GetComponent<ball>().growUp();
            }
            else
            {
                Destroy(gameObject);
            }
        else
            Destroy(gameObject);
    }
}
