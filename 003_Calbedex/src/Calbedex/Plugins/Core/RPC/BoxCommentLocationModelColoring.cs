/*
 * Pairs one element, found by IFC GUID and optionally an authoring-tool ID, with a colour string.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelColoring
	{
		[DataMember(IsRequired = false)]
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string Color { get; set; }
	}
}
