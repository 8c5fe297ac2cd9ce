/*
 * In-place reordering helpers for List<T>: moving one item to the front and swapping two items.
 */
using System.Collections.Generic;

internal static class ListExtensions
{
	public static void ShiftToFront<T>(this List<T> list, int index)
	{
		T val = list[index];
		// Items before index move up one place each, so their relative order is kept.
		for (int num = index; num > 0; num--)
		{
			list[num] = list[num - 1];
		}
		list[0] = val;
	}

	public static void SwapItems<T>(this List<T> list, int first, int second)
	{
		T val = list[first];
		list[first] = list[second];
		list[second] = val;
	}
}
