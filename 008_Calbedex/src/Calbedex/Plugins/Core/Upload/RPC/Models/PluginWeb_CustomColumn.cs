/*
 * Describes one custom column for the plugin web layer. PluginColumnFromBoxProperty builds it from
 * a box property item by copying the item's values, adding a match key and raising the width to a
 * minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text.Json;
using Calbedex.Plugins.Core.Client.Boxes.Businesses;
using Calbedex.Plugins.Core.Client.Columns;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	public class PluginWeb_CustomColumn
	{
		/// <summary>
		/// Left out of serialization. It is the lowest width any column built from a property can
		/// have.
		/// </summary>
		[SerializationIgnore]
		private const int MinimumColumnWidth = 20;

		public string Name { get; set; }

		public string MatchName { get; set; }

		public bool IsVisible { get; set; } = true;

		public PropertyType ValueType { get; set; }

		public int ColumnWidth { get; set; }

		public List<ModelType> Types { get; set; }

		public EntityId PropertyDefinitionMasterId { get; set; }

		public int SortPriority { get; set; }

		public bool AllowColumnSort { get; set; }

		public bool IsOptional { get; set; }

		public string CannotEditColumnReason { get; set; } = string.Empty;

		/// <summary>
		/// The width is raised to the minimum when it falls below it, so a property width of 12
		/// becomes 20 and a width of 35 stays 35. MatchName puts the master id after the prefix
		/// columnMasterId:, and the column always starts visible.
		/// </summary>
		public static PluginWeb_CustomColumn PluginColumnFromBoxProperty(PropertyItem property)
		{
			return new PluginWeb_CustomColumn
			{
				ColumnWidth = Math.Max(property.Width, MinimumColumnWidth),
				ValueType = property.ValueType,
				Name = property.Name,
				Types = property.Types,
				PropertyDefinitionMasterId = property.MasterId,
				MatchName = $"columnMasterId:{property.MasterId}",
				IsVisible = true,
				SortPriority = property.SortPriority,
				AllowColumnSort = property.AllowFilteringSorting,
				IsOptional = property.IsOptional,
				CannotEditColumnReason = property.CannotEditColumnReason
			};
		}
	}
}
