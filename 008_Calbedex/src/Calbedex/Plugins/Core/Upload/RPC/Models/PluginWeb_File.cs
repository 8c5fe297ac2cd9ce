/*
 * Describes one CAD file for upload over the RPC layer: ids linking it to its source model,
 * drawing and building model, plus a bounding box, property values, room export and IFC settings.
 * Its file type decides whether it counts as a drawing or a model.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : ICadFileInfo
    {
        /// <summary>
        /// Starts as an empty string, so reading ExistingBimTitle before any assignment gives empty
        /// rather than null.
        /// </summary>
        private string _existingBimTitle = string.Empty;

        public PluginWeb_File()
            : base() { }

        public string NativeCadName { get; set; }
        public string ExistingBimTitle
        {
            get => _existingBimTitle;
            set => _existingBimTitle = value;
        }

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
        /// Created empty so GetPropertyIfExists can search a new instance.
        /// </summary>
        public List<PluginWeb_Property> Properties { get; set; } = new List<PluginWeb_Property>();
        public KeyValueBooleanNumber RoomsExport { get; set; }
        public ModelType FileAssetType { get; set; }

        public string SheetNumber { get; set; }
        public string LastUpload { get; set; }
        public string IFCConfiguration { get; set; }
        /// <summary>
        /// Unlike Properties, this stays null until assigned.
        /// </summary>
        public List<PluginWeb_PreviewSelection> PreviewSelections { get; set; }

        /// <summary>
        /// Linear search by property definition id; returns the first match, or the default value
        /// when nothing matches.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(EntityId propertyMasterId)
        {
            return Properties.Find(p => p.PropertyDefinitionMasterID == propertyMasterId);
        }

        /// <summary>
        /// Drawing and View both count as drawings; a type outside these four is neither a drawing
        /// nor a model.
        /// </summary>
        public bool IsDrawing()
        {
            return FileAssetType == ModelType.Drawing
                || FileAssetType == ModelType.View;
        }

        public bool IsModel()
        {
            return FileAssetType == ModelType.Model
                || FileAssetType == ModelType.IFC;
        }
    }
}
