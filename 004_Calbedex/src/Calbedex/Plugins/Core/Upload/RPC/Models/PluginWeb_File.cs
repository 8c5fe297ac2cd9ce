/*
 * Holds one file's upload data for the web side: identifiers, titles, the building model it
 * belongs to, box data, properties and export settings. GetPropertyIfExists searches Properties by
 * definition id, and IsDrawing and IsModel classify the file by FileAssetType.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;
// ReSharper disable InconsistentNaming

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : IPropertySource
    {
        public string NativeCadName { get; set; }

        public string ExistingBimTitle { get; set; } = string.Empty;

        public string Title { get; set; }

        public string FileName { get; set; }

        public string SourceModelGuid { get; set; }

        public string NativeFileGuid { get; set; }

        public string DrawingExternalId { get; set; }

        public EntityId BuildingModelId { get; set; }

        public string BuildingModelExternalId { get; set; }

        public string ParentGuid { get; set; }

        public PluginWeb_BoxData BoxData { get; set; }

        /// <summary>
        /// Starts as an empty list, so GetPropertyIfExists can search it before any property is
        /// added.
        /// </summary>
        public List<PluginWeb_Property> Properties { get; set; } = new List<PluginWeb_Property>();

        public KeyValueBooleanNumber RoomsExport { get; set; }

        public ViewType FileAssetType { get; set; }

        public string SheetNumber { get; set; }

        public string LastUpload { get; set; }

        public string IFCConfiguration { get; set; }

        public List<PluginWeb_PreviewSelection> PreviewSelections { get; set; }

        /// <summary>
        /// Both ids are compared as long values. Find returns the first match, so a duplicate
        /// definition id hides any later entry. With no match, the result is the element type's
        /// default.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(EntityId propertyMasterId)
        {
            return Properties.Find(property => (long)property.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        /// <summary>
        /// Views count as drawings here. A Model or IFC file returns false.
        /// </summary>
        public bool IsDrawing()
        {
            return FileAssetType == ViewType.Drawing || FileAssetType == ViewType.View;
        }

        /// <summary>
        /// IFC files count as models here. Any type other than Model or IFC returns false, so a
        /// file can be neither drawing nor model.
        /// </summary>
        public bool IsModel()
        {
            return FileAssetType == ViewType.Model || FileAssetType == ViewType.IFC;
        }
    }
}
