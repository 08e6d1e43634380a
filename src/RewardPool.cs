/*
 * Holds a fixed table of fifteen four-column reward rows and hands out a copy of one row picked at
 * random.
 */
using UnityEngine;

public class RewardPool : MonoBehaviour
{
    //public deklaracje tablicy
	public static int[,] Rewards = new int[,] { 
	//Wszystkie: pierTypeRewar, drugaCzescPrize,typeCumulativeReward,typeRewardRestrictedByTime
		{10,6005,1,0}, //1
        {5,0,1,1}, //2 
        {3,0,2,1}, //3 b
        {3,0,1,2}, //4 c
        {4,6005,0,2},//5
        {3,6005,3,0}, //6
        {7,6005,0,2},//7 c
        {9,0,1,1},//8
        {8,6005,0,1},//9
        {6,6005,2,0},//10
        {5,0,1,1},//11
        {6,0,1,1},//12
        {10,6005,0,1},//13
        {9,6010,0,1},//14
        {6,6010,2,0}//15
    };

	public static int[] generateReward()
    {
          // Unity's integer Range excludes the upper bound, so this yields 0 to 14, one of the
          // fifteen rows.
          int randomReward = UnityEngine.Random.Range(0,15);
		  // A new array is built, so editing it leaves the shared table unchanged.
		  int[] reward = new int[] {
		  											Rewards[randomReward,0],
													Rewards[randomReward,1],
													Rewards[randomReward,2],
                                                    Rewards[randomReward,3]
													};
													 
		  
		 return reward;
	}
}
