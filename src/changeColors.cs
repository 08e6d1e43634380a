/*
 * Each time it is enabled, tints the combo text with a random colour from newColor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class changeColors : MonoBehaviour
{
    public Text comboText;
    private int randomColor;


    public Color[] newColor;

    void OnEnable()
    {
        // The upper bound is exclusive, so this picks 0 to 7, and newColor needs at least eight
        // entries.
        randomColor = UnityEngine.Random.Range(0, 8);
        comboText.color = newColor[randomColor];
    }

    void OnDisable()
    {
    }
}
