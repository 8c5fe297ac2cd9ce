/*
 * Stores one coloring entry as three independent strings, and because Color is plain text, no
 * format or range is checked here.
 */
namespace Calbedex.Plugins.Core.Comments.Models
{
	public class BoxCommentLocationModelColoring
	{
		private string _authoringToolId;
		private string _ifcGuid;
		private string _color;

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

		public string Color
		{
			get { return _color; }
			set { _color = value; }
		}
	}
}
