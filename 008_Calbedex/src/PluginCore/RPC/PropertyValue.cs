/*
 * Holds one property's value in several parallel forms: a stored string, a display string, an
 * optional date or date-time, and a list of selected entries, along with a master id, name and
 * instance id. Nothing keeps these forms in step, so callers must set and read the form that fits
 * the property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class PropertyValue
	{
		private int masterId;

		private string name;

		private string storedValue;

		private string displayValue;

		private SimpleDate dateValue;

		private SimpleDateTime dateTimeValue;

		private List<string> listSelectionValues;

		private string instanceId;

		public int MasterID
		{
			get
			{
				return masterId;
			}
			set
			{
				masterId = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string StoredValue
		{
			get
			{
				return storedValue;
			}
			set
			{
				storedValue = value;
			}
		}

		public string DisplayValue
		{
			get
			{
				return displayValue;
			}
			set
			{
				displayValue = value;
			}
		}

		/// <summary>
		/// DateValue, DateTimeValue, ListSelectionValues and InstanceID are declared optional for
		/// data-contract serialization, and they stay null when unset.
		/// </summary>
		[DataMember(IsRequired = false)]
		public SimpleDate DateValue
		{
			get
			{
				return dateValue;
			}
			set
			{
				dateValue = value;
			}
		}

		[DataMember(IsRequired = false)]
		public SimpleDateTime DateTimeValue
		{
			get
			{
				return dateTimeValue;
			}
			set
			{
				dateTimeValue = value;
			}
		}

		[DataMember(IsRequired = false)]
		public List<string> ListSelectionValues
		{
			get
			{
				return listSelectionValues;
			}
			set
			{
				listSelectionValues = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string InstanceID
		{
			get
			{
				return instanceId;
			}
			set
			{
				instanceId = value;
			}
		}
	}
}
