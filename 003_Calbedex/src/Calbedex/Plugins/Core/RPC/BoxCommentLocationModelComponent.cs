/*
 * Identifies one model element by IFC GUID, unique ID and an optional authoring-tool ID.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelComponent
	{
		[DataMember(IsRequired = false)]
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string UniqueID { get; set; }
	}
}
