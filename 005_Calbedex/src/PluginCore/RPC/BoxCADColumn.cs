/*
 * Holds one column's settings as plain get/set properties: an int property-definition ID, a name,
 * a PropertyTypeEnum value type, an int width and a list of AssetTypeEnum values.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
	public class BoxCADColumn
	{
		private int propertyDefinitionMasterID;

		private string name;

		private PropertyTypeEnum valueType;

		private int columnWidth;

		/// <summary>
		/// Stays null until Types is set; the setter stores the caller's list reference, so later
		/// changes to that list show through this object.
		/// </summary>
		private List<AssetTypeEnum> types;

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

		public PropertyTypeEnum ValueType
		{
			get
			{
				return valueType;
			}
			set
			{
				valueType = value;
			}
		}

		public int ColumnWidth
		{
			get
			{
				return columnWidth;
			}
			set
			{
				columnWidth = value;
			}
		}

		public List<AssetTypeEnum> Types
		{
			get
			{
				return types;
			}
			set
			{
				types = value;
			}
		}
	}
}
