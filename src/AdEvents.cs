/*
 * Serializable entry pairing a game event and ad type with a level interval.
 */
using UnityEngine;

[System.Serializable]
public class AdEvents 
{
    public GameState gameEvent;

    public AdType adType;

    public int everyLevel;
}
