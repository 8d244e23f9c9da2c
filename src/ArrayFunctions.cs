/*
 * Shuffles an int array in place with Fisher–Yates swaps and returns that same array.
 */
using UnityEngine;

public class ArrayFunctions : MonoBehaviour
{

	//return random array of ints
	public static int[] RandomizeIntArray (int[] arr)
	{
		for (int i = arr.Length - 1; i > 0; i--) {
			// The int overload of Random.Range excludes its max, so r falls in 0..i.
			int r = Random.Range (0, i + 1);
			int tmp = arr [i];
			arr [i] = arr [r];
			arr [r] = tmp;
		}
		return arr;
	}
}
