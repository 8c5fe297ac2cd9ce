public sealed class ModelLink
{
    public Messages.IMessage Building;

    /// <summary>
    /// Because Level is nullable, null means no level rather than level zero.
    /// </summary>
    public int? Level;
}
