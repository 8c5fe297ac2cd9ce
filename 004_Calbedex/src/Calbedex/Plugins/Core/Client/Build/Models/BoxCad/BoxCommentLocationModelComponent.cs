/*
 * Holds three string identifiers for one element in a plain settable holder; nothing is validated
 * or normalized, so an identifier never set reads as null.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModelComponent
    {
        /// <summary>
        /// All three fields start null until their setter runs.
        /// </summary>
        private string authoringToolId;
        private string ifcGuid;
        private string uniqueId;

        public string AuthoringToolId
        {
            get { return authoringToolId; }
            set { authoringToolId = value; }
        }

        public string IfcGuid
        {
            get { return ifcGuid; }
            set { ifcGuid = value; }
        }

        public string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }
    }
}
