/*
 * Pairs an element reference, given by authoring tool ID and IFC GUID, with a colour held as a
 * string. The colour string is stored as given and not parsed here.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelColoring
	{
		private string authoringToolID;

		private string ifcGuid;

		private string color;

		/// <summary>
		/// Only AuthoringToolID is declared optional for serialization. IfcGuid and Color carry no
		/// such attribute.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AuthoringToolID
		{
			get
			{
				return authoringToolID;
			}
			set
			{
				authoringToolID = value;
			}
		}

		public string IfcGuid
		{
			get
			{
				return ifcGuid;
			}
			set
			{
				ifcGuid = value;
			}
		}

		public string Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}
	}
}
