namespace PluginCore.Upload.Internal.Commands
{
    /// <summary>
    /// The description of a command the page can call.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    internal sealed class CommandInformationsAttribute : System.Attribute
    {
        public CommandInformationsAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
