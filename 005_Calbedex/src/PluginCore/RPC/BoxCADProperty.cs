/*
 * Describes one property entry with an int definition ID, a PropertyTypeEnum type, a name, a
 * string value, a nullable DateTime value and a list of dropdown strings, all as plain get/set
 * properties with no checks.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
	public class BoxCADProperty
	{
		private int propertyDefinitionMasterID;

		private PropertyTypeEnum propertyType;

		/// <summary>
		/// Nothing ties PropertyType to which of DummyString, DummyDateTime or DropdownValues is
		/// filled, so all three can be set, or all null, at once.
		/// </summary>
		private string dummyString;

		private DateTime? dummyDateTime;

		private List<string> dropdownValues;

		private string propertyName;

		public int PropertyDefinitionMasterID
		{
			get
			{
				return propertyDefinitionMasterID;
			}
			set
			{
				propertyDefinitionMasterID = value;
			}
		}

		public PropertyTypeEnum PropertyType
		{
			get
			{
				return propertyType;
			}
			set
			{
				propertyType = value;
			}
		}

		public string DummyString
		{
			get
			{
				return dummyString;
			}
			set
			{
				dummyString = value;
			}
		}

		public DateTime? DummyDateTime
		{
			get
			{
				return dummyDateTime;
			}
			set
			{
				dummyDateTime = value;
			}
		}

		public List<string> DropdownValues
		{
			get
			{
				return dropdownValues;
			}
			set
			{
				dropdownValues = value;
			}
		}

		public string PropertyName
		{
			get
			{
				return propertyName;
			}
			set
			{
				propertyName = value;
			}
		}
	}
}
