/*
 * Picks an array index at random, with chance proportional to its integer weight.
 */
using UnityEngine;

public class NRandomWeight : MonoBehaviour
{
	public static int GetRandomWeightedIndex(int[] weights)
	{
		int sum = 0;
		
		for (int i = 0; i < weights.Length; ++i)
		{
			sum += weights[i];
		}
		
		int result = 0;
		int count = weights.Length - 1;
		
		while (result < count)
		{
			// Each step redraws over the weight still left, so {1,3} gives index 0 with chance 1/4
			// and otherwise falls through to the last index.
			if (Random.Range(0, sum) < weights[result])
			{
				return result;
			}
			
			sum -= weights[result++];
		}
		
		return result;
	}
}
