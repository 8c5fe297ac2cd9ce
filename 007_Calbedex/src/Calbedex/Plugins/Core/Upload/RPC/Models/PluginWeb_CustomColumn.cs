/*
 * Builds the display description of one custom property column from a BoxProperty. The static
 * factory copies the property's type, name, view modes, master id, sort settings, optional flag
 * and edit-block reason.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// A class reflecting the data required to display a custom plugin property in 3D. 
/// </summary>
public class PluginWeb_CustomColumn
{
    /// <summary>
    /// Lower bound applied by the factory: a calculated width of 5 becomes 20, while 150 stays 150.
    /// </summary>
    [ConstantMarker]
    private const int MinimumColumnWidth = 20;
    
    public string Name { get; set; }

    public string MatchName { get; set; }

    public bool IsVisible { get; set; } = true;

    public ContentKind ValueType { get; set; }

    public int ColumnWidth { get; set; } = 0;

    /// <summary>
    /// Null unless set, for example by the factory, which fills it from the property's additional
    /// type array.
    /// </summary>
    public List<ViewMode> Types { get; set; } = null;

    public EntityId PropertyDefinitionMasterId { get; set; }

    public int SortPriority { get; set; } = 0;

    public bool AllowColumnSort { get; set; } = false;
    
    public bool IsOptional { get; set; } = false;

    public string CannotEditColumnReason { get; set; } = string.Empty;

    public static PluginWeb_CustomColumn PluginColumnFromBoxProperty(BoxProperty property)
    {
        // MatchName is a resolved template formatted with the property master id, so columns from
        // different properties get different match names.
        return new PluginWeb_CustomColumn
        {
            ColumnWidth = Math.Max(property.return_calcWidth(), MinimumColumnWidth),
            ValueType = property.return_propertyType(),
            Name = property.return_propertyName(),
            Types = property.return_additionalTypeArr(),
            PropertyDefinitionMasterId = property.return_propertyMasterID(),
            MatchName = string.Format(StringResolver.ResolveString(1081562739), property.return_propertyMasterID()),
            IsVisible = true,
            SortPriority = property.return_submittalsSortOrder(),
            AllowColumnSort = property.return_submittalsAllowSort(),
            IsOptional = property.return_isOptional(),
            CannotEditColumnReason = property.return_noEditClassificationReason()
        };
    }
}
