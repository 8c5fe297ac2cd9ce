/*
 * Carries one file's upload data for the RPC layer: titles, identifiers, the linked building
 * model, box data, properties, rooms export setting and asset type. Properties starts as an empty
 * list, so property lookups work on a fresh instance, while PreviewSelections has no initializer
 * and stays null until assigned. The two classifier methods sort FileAssetType into a drawing-like
 * group and a model-like group.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : AbstractFileData
    {
        public string NativeCadName
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string ExistingBimTitle { get; set; } = string.Empty;

        public string Title
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string SourceModelGuid
        {
            get;
            set;
        }

        public string NativeFileGuid
        {
            get;
            set;
        }

        public string DrawingExternalId
        {
            get;
            set;
        }

        public EntityId
            BuildingModelId
        {
            get; set;
        }

        public string BuildingModelExternalId
        {
            get;
            set;
        }

        public string ParentGuid
        {
            get;
            set;
        }

        public PluginWeb_BoxData BoxData
        {
            get;
            set;
        }

        public List<PluginWeb_Property> Properties
        {
            get;
            set;
        } = new List<PluginWeb_Property>();

        public KeyValueBooleanNumber RoomsExport
        {
            get;
            set;
        }

        public ViewType FileAssetType
        {
            get;
            set;
        }

        public string SheetNumber
        {
            get;
            set;
        }

        public string LastUpload
        {
            get;
            set;
        }

        public string IFCConfiguration
        {
            get;
            set;
        }

        public List<PluginWeb_PreviewSelection>
            PreviewSelections
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the first property whose definition master id equals the given id, with both
        /// sides cast to long; when nothing matches, List.Find yields the element type's default.
        /// Properties must not be null.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(EntityId propertyMasterId)
        {
            return Properties.Find(prop => (long)prop.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        /// <summary>
        /// True for Drawing or View; for example, Model returns false.
        /// </summary>
        public bool IsDrawing()
        {
            return FileAssetType != ViewType.Drawing ? FileAssetType == ViewType.View : true;
        }

        /// <summary>
        /// True for Model or IFC; for example, View returns false.
        /// </summary>
        public bool IsModel()
        {
            return FileAssetType != ViewType.Model ? FileAssetType == ViewType.IFC : true;
        }
    }
}
