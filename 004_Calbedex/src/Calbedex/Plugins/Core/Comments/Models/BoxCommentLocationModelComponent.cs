/*
 * Identifies one element by three strings: authoring-tool id, IFC GUID and unique id. Each can be
 * set independently, and nothing requires any of them.
 */
namespace Calbedex.Plugins.Core.Comments.Models
{
	public class BoxCommentLocationModelComponent
	{
		private string _authoringToolId;
		private string _ifcGuid;
		private string _uniqueId;

		public string AuthoringToolID
		{
			get { return _authoringToolId; }
			set { _authoringToolId = value; }
		}

		public string IfcGuid
		{
			get { return _ifcGuid; }
			set { _ifcGuid = value; }
		}

		public string UniqueID
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}
	}
}
