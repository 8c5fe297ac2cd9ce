/*
 * Describes one plugin table column and builds it from a FileRuleBase through
 * PluginColumnFromBoxProperty. The factory copies the rule's name, parent model, supported file
 * types, definition id, order, enabled flag, folder-based flag and description into the matching
 * properties. Width comes from the rule's priority, raised to at least MinimumColumnWidth.
 * MatchName is made by formatting the definition id into a resource template. The other members
 * are plain getters and setters over private fields.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_CustomColumn
{
   private string _name;
   private string _matchName;
   /// <summary>
   /// A column is visible by default, and the factory also sets it to true explicitly.
   /// </summary>
   private bool _isVisible = true;
   private ParentModel _valueType;
   private int _columnWidth;
   private List<DocumentKind> _types;
   private EntityId _propertyDefinitionMasterId;
   private int _sortPriority;
   private bool _allowColumnSort;
   private bool _isOptional;
   /// <summary>
   /// Starts as an empty string, not null, so readers get empty text until a reason is assigned.
   /// </summary>
   string _cannotEditColumnReason = string.Empty;

   /// <summary>
   /// This is the lower bound used by the factory, so a priority of 5 gives a width of 20 and a
   /// priority of 35 stays 35.
   /// </summary>
   [MinimumFieldValue]
   private const int MinimumColumnWidth = 20;

   public string Name
   {
      get => this._name;
      set => this._name = value;
   }

   public string MatchName
   {
      get => this._matchName;
      set => this._matchName = value;
   }

   public bool IsVisible
   {
      get => this._isVisible;
      set => this._isVisible = value;
   }

   public ParentModel ValueType
   {
      get => this._valueType;
      set => this._valueType = value;
   }

   public int ColumnWidth
   {
      get => this._columnWidth;
      set => this._columnWidth = value;
   }

   public List<DocumentKind> Types
   {
      get => this._types;
      set => this._types = value;
   }

   public EntityId PropertyDefinitionMasterId
   {
      get => this._propertyDefinitionMasterId;
      set => this._propertyDefinitionMasterId = value;
   }

   /// <summary>
   /// The factory fills this from the rule's order.
   /// </summary>
   public int SortPriority
   {
      get => this._sortPriority;
      set => this._sortPriority = value;
   }

   /// <summary>
   /// Flag which informs if column should be sortable by clicking on header.
   /// </summary>
   public bool AllowColumnSort
   {
      get => this._allowColumnSort;
      set => this._allowColumnSort = value;
   }

   /// <summary>
   /// The factory fills this from the rule's folder-based flag.
   /// </summary>
   public bool IsOptional
   {
      get => this._isOptional;
      set => this._isOptional = value;
   }

   public string CannotEditColumnReason
   {
      get => this._cannotEditColumnReason;
      set => this._cannotEditColumnReason = value;
   }

   /// <summary>
   /// Each call returns a new column, and the rule's definition id feeds both
   /// PropertyDefinitionMasterId and MatchName.
   /// </summary>
   public static PluginWeb_CustomColumn PluginColumnFromBoxProperty(FileRuleBase property)
   {
      PluginWeb_CustomColumn plugin = new PluginWeb_CustomColumn
      {
         ColumnWidth = Math.Max(property.GetPriority(), MinimumColumnWidth),
         ValueType = property.GetParentModel(),
         Name = property.GetName(),
         Types = property.GetSupportedFileTypes(),
         PropertyDefinitionMasterId = property.GetDefinitionId(),
         MatchName = string.Format(
            Resources.STRING_BOX_PROPERTY_PLUGIN_COLUMN_NAME,
            property.GetDefinitionId()
         ),
         IsVisible = true,
         SortPriority = property.GetOrder(),
         AllowColumnSort = property.IsEnabled(),
         IsOptional = property.IsFolderBased(),
         CannotEditColumnReason = property.GetDescription()
      };

      return plugin;
   }
}
