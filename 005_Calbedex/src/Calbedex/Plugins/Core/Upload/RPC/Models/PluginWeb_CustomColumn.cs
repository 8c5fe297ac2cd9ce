/*
 * Describes one grid column. PluginColumnFromBoxProperty copies a box property definition into a
 * column, raising its width to at least MinimumColumnWidth. It also builds a match name from the
 * property's master id. Columns start visible and with an empty edit-block reason.
 */
using System;
using System.Collections.Generic;
using static System.Math;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	public class PluginWeb_CustomColumn
	{
		string _name = string.Empty;
		string _matchName;
		bool _isVisible = true;
		FieldKind _valueType;
		int _columnWidth;
		/// <summary>
		/// Stays null until assigned; the factory sets it to whatever list the property's GetTypes
		/// returns.
		/// </summary>
		List<RepresentationKind> _types;
		EntityId _propertyDefinitionMasterId;
		int _sortPriority;
		bool _allowColumnSort;
		bool _isOptional;
		string _cannotEditColumnReason = string.Empty;

		public string Name 										{ get{ return _name; } set{	_name = value; } }
		public string MatchName 							{ get{ return _matchName; } set { _matchName = value; } }
		public bool IsVisible 									{ get{ return _isVisible; } set { _isVisible = value; } }
		public FieldKind ValueType 		{ get{ return _valueType; } set { _valueType = value; } }
		public int ColumnWidth 									{ get{ return _columnWidth; } set { _columnWidth = value; } }
		public List<RepresentationKind> Types 						{ get{ return _types; } set { _types = value; } }
		public EntityId PropertyDefinitionMasterId 	{ get{ return _propertyDefinitionMasterId; } set { _propertyDefinitionMasterId = value; } }
		public int SortPriority 								{ get{ return _sortPriority; } set { _sortPriority = value; } }
		public bool AllowColumnSort 							{ get{ return _allowColumnSort; } set { _allowColumnSort = value; } }
		public bool IsOptional 									{ get{ return _isOptional; } set { _isOptional = value; } }
		public string CannotEditColumnReason 					{ get{ return _cannotEditColumnReason; } set { _cannotEditColumnReason = value; } }

		public PluginWeb_CustomColumn () 
		{
		}
	
		
		/// <summary>
		/// Lower bound applied through Max: a property width of 12 becomes 20, while 35 stays 35.
		/// </summary>
		[ConstantMarker] private const int MinimumColumnWidth = 20;

		public static PluginWeb_CustomColumn PluginColumnFromBoxProperty(BoxPropertyInfo property)
		{
			var column = new PluginWeb_CustomColumn()
				{
					ColumnWidth = Max(property.GetWidth(), MinimumColumnWidth),
					ValueType 	= property.GetValueType(),
					Name 		= property.GetName()
				};

			column.Types = property.GetTypes();
			column.PropertyDefinitionMasterId = property.GetMasterID();
			// Uses the master id's string form, so an id that prints as 42 gives
			// "PROP_DEF_ENUM_ID=42".
			column.MatchName = $"PROP_DEF_ENUM_ID={property.GetMasterID()}";
			column.IsVisible = true;
			column.SortPriority = property.GetSortPriority();
			column.AllowColumnSort = property.GetColumnSortAllowed();
			column.IsOptional = property.GetIsOptional();
			column.CannotEditColumnReason = property.GetCannotEditReason();

			return column;
		}
	}
}
