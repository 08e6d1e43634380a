/*
 * Plain holder pairing a reward type string with an integer value.
 */
using UnityEngine;

public class Reward
{

public string type;
public int value;
    public Reward(string newType, int newValue){
        type = newType;
        value = newValue;
    }


}
