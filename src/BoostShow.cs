/*
 * Holds a labels array filled in the inspector; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostShow : MonoBehaviour
{
    public string[] labels;

    void Start()
    {
    }

    void Update()
    {
    }
}
