namespace TalbeZa.Core.Commands
{
    /// <summary>
    /// Base of the host's comment commands. The sibling copy (008) gives no screenshot text.
    /// </summary>
    public abstract class CommentsCommandsBase
    {
        public string GetScreenShot()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Base of the host's clash commands.
    /// </summary>
    internal abstract class ClashCommandsBase
    {
    }
}
