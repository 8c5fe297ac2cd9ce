using System;

namespace PluginCore.RPC
{
    /// <summary>
    /// No setter here validates or relates its values, so MatchName and MatchedAttributeName, or
    /// Name and ColumnName, can disagree.
    /// </summary>
    public class RPC_SystemAttribute
    {
		/// <summary>
		/// String fields start as null and LayerFieldID as 0 until they are assigned.
		/// </summary>
		private string targetType;
		private int layerFieldId;
		private string matchName;
		private string columnName;
		private string name;
		/// <summary>
		/// Holds the enum's zero value until Type is set.
		/// </summary>
		private RPC_SystemAttributeTypeEnum type;
		private string matchedAttributeName;

		/// <summary>
		/// Gets or sets the type of the target.
		/// </summary>
		/// <value>The type of the target.</value>
		public string TargetType
		{
			get
			{
				return targetType;
			}
			set
			{
				targetType = value;
			}
		}

		/// <summary>
		/// Gets or sets the layer field identifier.
		/// </summary>
		/// <value>The layer field identifier.</value>
		public int LayerFieldID
		{
			get
			{
				return layerFieldId;
			}
			set
			{
				layerFieldId = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the match.
		/// </summary>
		/// <value>The name of the match.</value>
		public string MatchName
		{
			get
			{
				return matchName;
			}
			set
			{
				matchName = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the column.
		/// </summary>
		/// <value>The name of the column.</value>
		public string ColumnName
		{
			get
			{
				return columnName;
			}
			set
			{
				columnName = value;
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
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public RPC_SystemAttributeTypeEnum Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the matched attribute.
		/// </summary>
		/// <value>The name of the matched attribute.</value>
		public string MatchedAttributeName
		{
			get
			{
				return matchedAttributeName;
			}
			set
			{
				matchedAttributeName = value;
			}
		}
	}
}
