/*
 * Describes one system attribute: a target type, a layer field id, match and column names, a
 * display name, a type from RPC_SystemAttributeTypeEnum, and the name of the attribute it was
 * matched to.
 */
namespace PluginCore.RPC
{
	public class RPC_SystemAttribute
	{
		private string targetType;

		private int layerFieldId;

		private string matchName;

		private string columnName;

		private string name;

		private RPC_SystemAttributeTypeEnum type;

		/// <summary>
		/// This name is set independently of MatchName, and nothing here checks that the two agree
		/// or that either is filled in.
		/// </summary>
		private string matchedAttributeName;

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
