/// <summary>
/// Keeps items of one type in three separate lists.
/// </summary>
internal sealed class ItemBuckets<T>
{
    public System.Collections.Generic.List<T> Primary;

    public System.Collections.Generic.List<T> Secondary;

    public System.Collections.Generic.List<T> Tertiary;
}
