using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Each property only stores and returns its own field, so nothing here converts between the
    /// stored, display, date, date-time and list forms.
    /// </summary>
    public class PropertyValue
    {
		/// <summary>
		/// Defaults to 0 when never assigned.
		/// </summary>
		private int masterId;
		private string name;
		private string storedValue;
		private string displayValue;
		/// <summary>
		/// The four properties marked DataMember(IsRequired = false) may be left out of incoming
		/// data without failing deserialization; each then keeps its default, null.
		/// </summary>
		private SimpleDate dateValue;
		private SimpleDateTime dateTimeValue;
		private List<string> listSelectionValues;
		private string instanceId;

		/// <summary>
		/// Gets or sets the master ID.
		/// </summary>
		/// <value>The master ID.</value>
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

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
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

		/// <summary>
		/// Gets or sets the stored value.
		/// </summary>
		/// <value>The stored value.</value>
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

		/// <summary>
		/// Gets or sets the display value.
		/// </summary>
		/// <value>The display value.</value>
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
		/// Gets or sets the date value.
		/// </summary>
		/// <value>The date value.</value>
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

		/// <summary>
		/// Gets or sets the date time value.
		/// </summary>
		/// <value>The date time value.</value>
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

		/// <summary>
		/// Gets or sets the list selection values.
		/// </summary>
		/// <value>The list selection values.</value>
		[DataMember(IsRequired = false)]
		public List<string> ListSelectionValues
		{
			get
			{
				// Returns the held list itself, not a copy, so a caller's changes show up in this
				// record; the value can also be null.
				return listSelectionValues;
			}
			set
			{
				listSelectionValues = value;
			}
		}

		/// <summary>
		/// Gets or sets the instance identifier.
		/// </summary>
		/// <value>The instance identifier.</value>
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
