/// <summary>
/// Holds one shared default size limit in a writable static field.
/// </summary>
internal sealed class DefaultSizeLimit
{
    public static int DefaultSizeLimit2 = 734003200;
}
