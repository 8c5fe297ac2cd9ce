/*
 * Describes one file for upload, extending FileDataBase with titles, GUIDs, building model ids,
 * box data, property values and preview selections. GetPropertyIfExists searches Properties by
 * definition master id, and IsDrawing and IsModel classify the file by FileAssetType.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : FileDataBase
    {
        #region Properties (18) 

        public string NativeCadName { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, so readers get a string when no existing
        /// title was assigned.
        /// </summary>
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
        /// Starts as an empty list so GetPropertyIfExists can call Find on a new instance; setting
        /// this to null would make that call throw.
        /// </summary>
        public List<PluginWeb_Property> Properties { get; set; } = new List<PluginWeb_Property>();

        public KeyValueBooleanNumber RoomsExport { get; set; }

        public RepresentationKind FileAssetType { get; set; }

        public string SheetNumber { get; set; }

        // Can be null
        public string LastUpload { get; set; }

        public string IFCConfiguration { get; set; }

        public List<PluginWeb_PreviewSelection> PreviewSelections { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        public PluginWeb_File()
        {

        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        public PluginWeb_Property GetPropertyIfExists(EntityId propertyMasterId)
        {
            // Both ids are compared as long; Find returns the first match in list order, or null
            // when no property matches.
            return Properties.Find(prop => (long)prop.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        public bool IsDrawing()
        {
            // Drawing and View both count as drawings; a kind that is neither a drawing kind nor a
            // model kind makes both IsDrawing and IsModel return false.
            return FileAssetType == RepresentationKind.Drawing || FileAssetType == RepresentationKind.View;
        }

        public bool IsModel()
        {
            return FileAssetType == RepresentationKind.Model || FileAssetType == RepresentationKind.IFC;
        }

        #endregion Methods 
    }
}
