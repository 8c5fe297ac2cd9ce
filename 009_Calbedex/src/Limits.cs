/// <summary>
/// Holds one shared static size limit that any code can read or reassign.
/// </summary>
internal sealed class Limits
{
    public static int MaxSize = 734003200;
}
