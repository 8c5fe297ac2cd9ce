/*
 * Holds one named value in several forms: the stored string, a display string, and optional date,
 * date-time, list-selection and instance fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class PropertyValue
	{
		public int MasterID { get; set; }

		public string Name { get; set; }

		public string StoredValue { get; set; }

		public string DisplayValue { get; set; }

		[DataMember(IsRequired = false)]
		public SimpleDate DateValue { get; set; }

		[DataMember(IsRequired = false)]
		public SimpleDateTime DateTimeValue { get; set; }

		[DataMember(IsRequired = false)]
		public List<string> ListSelectionValues { get; set; }

		[DataMember(IsRequired = false)]
		public string InstanceID { get; set; }
	}
}
