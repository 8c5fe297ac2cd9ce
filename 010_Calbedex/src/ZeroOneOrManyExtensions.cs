/// <summary>
/// Lets callers change a ZeroOneOrMany variable in place, either by writing back the value returned
/// by Add or RemoveAt, or by clearing it through its ref-based Clear.
/// </summary>
internal static class ZeroOneOrManyExtensions
{
	public static void AddInPlace<T>(this ref ZeroOneOrMany<T> items, T item)
	{
		items = items.Add(item);
	}

	public static void RemoveAtInPlace<T>(this ref ZeroOneOrMany<T> items, int index)
	{
		items = items.RemoveAt(index);
	}

	public static void ClearInPlace<T>(this ref ZeroOneOrMany<T> items)
	{
		ZeroOneOrMany<T>.Clear(ref items);
	}
}
