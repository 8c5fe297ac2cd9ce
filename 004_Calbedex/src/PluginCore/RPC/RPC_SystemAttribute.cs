using System;


namespace PluginCore.RPC
{
		/// <summary>
		/// Maps an external naming scheme onto a system column. A name that equals MatchName
		/// selects this attribute, which then updates ColumnName on the record type given by
		/// TargetType and LayerFieldID. The numeric meanings in the Type comment depend on the enum
		/// keeping those member values.
		/// </summary>
		public class RPC_SystemAttribute
		{

        /// <summary>
        /// e.g., Asset, Product, Task, GeoTechLayer, ContourMap, etc.
        /// </summary>
         public string TargetType { get; set; }


        /// <summary>
        /// The field ID of an assembly to join against for querying. Example: the LayerFieldID for the Asset table would be 36; refer to the Layer table.
        /// </summary>
         public int LayerFieldID { get; set; }


        /// <summary>
        /// The name that must be matched in order to utilize this particular attribute. Example: RSMeans or AIA.
        /// </summary>
         public string MatchName { get; set; }


        /// <summary>
        /// The name of the column in the system that will be updated. Example: RSMeansItemCode.
        /// </summary>
         public string ColumnName { get; set; }


        /// <summary>
        /// The name of the system attribute to use for lookups. Example: RSMeans Item Code.
        /// </summary>
         public string Name { get; set; }


        /// <summary>
        /// 0 = Property, 1 = Asset, 2 = Location.
        /// </summary>
         public RPC_SystemAttributeTypeEnum Type { get; set; }


        /// <summary>
        /// The system attribute that matches.
        /// </summary>
         public string MatchedAttributeName { get; set; }

			
		}
}
