/*
 * Describes one file queued for upload: its titles, identifiers, box data, metadata properties,
 * export options and preview selections. It also has lookups that classify the file by asset type
 * and find a property by definition id. Properties starts as an empty list, while
 * PreviewSelections starts as null.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : IPropertySource
    {
        public string                               NativeCadName       { get; set;}
        public string                               ExistingBimTitle    { get; set;} = string.Empty;
        public string                               Title               { get; set;}
        public string                               FileName            { get; set;}
        public string                               SourceModelGuid     { get; set;}
        public string                               NativeFileGuid      { get; set;}
        public string                               DrawingExternalId   { get; set;}
        public BimBuildingId                        BuildingModelId     { get; set;}
        public string                               BuildingModelExternalId    { get; set;}
        public string                               ParentGuid          { get; set;}
        public PluginWeb_BoxData                    BoxData             { get; set;}
        public List<PluginWeb_Property>             Properties          { get; set;} = new List<PluginWeb_Property>();
        public KeyValueBooleanNumber                RoomsExport         { get; set;}
        public ViewKind                             FileAssetType       { get; set; }
        public string                               SheetNumber         { get; set;}
        public string                               LastUpload          { get; set;}
        public string                               IFCConfiguration    { get; set;}
        public List<PluginWeb_PreviewSelection>     PreviewSelections   { get; set;}

        /// <summary>
        /// Searches Properties with List.Find, comparing both ids as long so the match is by
        /// numeric value, and returns the first matching entry or the element type's default when
        /// none matches.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(BimBuildingId propertyMasterId)
        {
            return Properties.Find(p => (long)p.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        /// <summary>
        /// Drawing and View count as drawings and share no value with IsModel's set, so a file is
        /// never both, and any other ViewKind makes both checks return false.
        /// </summary>
        public bool IsDrawing()
        {
            if (FileAssetType == ViewKind.Drawing ||
                FileAssetType == ViewKind.View) return true;

            return false;
        }

        public bool IsModel()
        {
            if (FileAssetType == ViewKind.Model ||
                FileAssetType == ViewKind.IFC) return true;

            return false;
        }
    }
}
