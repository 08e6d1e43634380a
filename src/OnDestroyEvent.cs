/*
 * When this object is disabled, spawns a copy of each prefab at its position and rotation and adds
 * WaitForDestroyComponent to each copy. OnApplicationQuit sets isQuitting, so nothing spawns
 * during shutdown.
 */
using UnityEngine;

public class OnDestroyEvent : MonoBehaviour
{

    public GameObject[] instantiatePrefabs;

    bool isQuitting;

    private void OnDisable()
    {
        if (!this.isQuitting)
        {
            foreach (var item in this.instantiatePrefabs)
            {
                GameObject _instance = Instantiate(item, this.transform.position, this.transform.rotation);
                _instance.AddComponent<WaitForDestroyComponent>();
            }
        }
    }

    private void OnApplicationQuit()
    {
        this.isQuitting = true;
    }
}
