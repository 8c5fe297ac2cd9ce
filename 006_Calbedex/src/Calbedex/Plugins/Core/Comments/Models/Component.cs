/*
 * Holds two string identifiers for one model component and has no behavior.
 */
namespace Calbedex.Plugins.Core.Comments.Models
{
    public class Component
    {
        public string IfcGuid;
        public string UniqueID;
    }
}
