/*
 * Identifies one model element by up to three string keys: authoring tool ID, IFC GUID and unique
 * ID. Each key is a plain property.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelComponent
	{
		private string authoringToolID;

		private string ifcGuid;

		private string uniqueID;

		/// <summary>
		/// Declared optional for serialization, unlike IfcGuid and UniqueID, which carry no
		/// DataMember attribute.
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

		public string UniqueID
		{
			get
			{
				return uniqueID;
			}
			set
			{
				uniqueID = value;
			}
		}
	}
}
