/*
 * Shows a child instance of obj while the object named Main Camera overlaps this trigger, and
 * hides it on exit. The first entry creates the instance at this position, rotated by Rotation
 * degrees about z; later entries reactivate that same instance.
 */
using UnityEngine;

public class AnimationSpawner : MonoBehaviour
{
    public GameObject obj;
    public float Rotation;
    public float Scale;

    private GameObject instantiatedObject;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Main Camera")
        {
            if (instantiatedObject == null)
            {
                // A Scale of 0, the field's default, becomes 1, because a zero scale would make
                // the instance invisible.
                if(Scale == 0)
                {
                    Scale = 1f;
                }

                instantiatedObject = Instantiate(obj, transform.position, Quaternion.Euler(0, 0, Rotation),gameObject.transform);
                instantiatedObject.transform.localScale = new Vector3(Scale, Scale, Scale);


            }
            else
            {

                instantiatedObject.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "Main Camera")
        {
            instantiatedObject.SetActive(false);
        }
    }
}
