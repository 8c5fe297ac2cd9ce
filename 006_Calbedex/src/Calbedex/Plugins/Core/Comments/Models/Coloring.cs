namespace Calbedex.Plugins.Core.Comments.Models
{
    /// <summary>
    /// Represents a component's color in Nav at the time of an issue capture
    /// </summary>
    public class Coloring
    {
        /// <summary>
        /// IFC GUID of the component whose colour was captured.
        /// </summary>
        public string IfcGuid;
        public string Color;
    }
}
