/*
 * Describes one custom grid column, built by a single factory from a BoxProperty. The factory
 * copies the property's width, value type, localized name, document-set view types, definition id,
 * sort and optional flags, and the reason the column cannot be edited. The width is never below
 * MinimumColumnWidth.
 */
using Calbedex.Plugins.Core.Client.Build.Interfaces;
using Calbedex.Plugins.Core.Utils.Extras;
using Calbedex.Plugins.CoreD.Utils.Extras;
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_CustomColumn
    {
        /// <summary>
        /// Lower bound applied to every width that comes from the factory.
        /// </summary>
        [CalbedexConstant]
        private const int MinimumColumnWidth = 20;

        public string Name { get; set; }
        public string MatchName { get; set; }
        /// <summary>
        /// Defaults to true, and the factory also sets it to true explicitly.
        /// </summary>
        public bool IsVisible { get; set; } = true;
        public FieldType ValueType { get; set; }
        public int ColumnWidth { get; set; }
        public List<ViewType> Types { get; set; }
        public EntityId PropertyDefinitionMasterId { get; set; }
        public int SortPriority { get; set; }
        public bool AllowColumnSort { get; set; }
        public bool IsOptional { get; set; } = false;
        public string CannotEditColumnReason { get; set; } = string.Empty;

        /// <summary>
        /// Throws when property is null. Example: a column width of 5 becomes 20, and 150 stays
        /// 150.
        /// </summary>
        public static PluginWeb_CustomColumn PluginColumnFromBoxProperty(BoxProperty property)
        {
            // MatchName is the decrypted format string, with the property definition master id
            // filled in as argument {0}.
            return new PluginWeb_CustomColumn
            {
                ColumnWidth = Math.Max(property.GetColumnWidth(), MinimumColumnWidth),
                ValueType = property.GetValueType(),
                Name = property.GetColumnLanguageName(),
                Types = property.GetDocumentSetValues(),
                PropertyDefinitionMasterId = property.PropertyDefinitionMasterId,
                MatchName = string.Format(CalbedexStringEncryption.Decrypt("5t54VBuoRX5rSW+wfMuP2kKyrB9Wfp9KyV8PMTAeW98tS1zgOs2vR12ULM7k9ccLW6NDVwLAkXS6nA=="), property.PropertyDefinitionMasterId),
                IsVisible = true,
                SortPriority = property.SortPriority,
                AllowColumnSort = property.AllowColumnSort,
                IsOptional = property.IsOptional,
                CannotEditColumnReason = property.GetCannotEditColumnReason()
            };
        }
    }
}
