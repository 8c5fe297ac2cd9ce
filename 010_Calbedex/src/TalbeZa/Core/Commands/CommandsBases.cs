namespace TalbeZa.Core.Commands
{
    /// <summary>
    /// Written for this project from its callers: base of the host's comment commands. The sibling
    /// copy (008) gives no screenshot text.
    /// </summary>
    public abstract class CommentsCommandsBase
    {
        public string GetScreenShot()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Written for this project from its callers: base of the host's clash commands.
    /// </summary>
    internal abstract class ClashCommandsBase
    {
    }
}
