/*
 * Carries one file's upload settings and metadata as settable properties and implements
 * IFileSource. It also answers three questions about the file: which attached property matches a
 * given definition id, whether its asset kind counts as a drawing, and whether it counts as a
 * model. Most fields start null or default. Properties and ExistingBimTitle start non-null, so
 * lookups and reads work on a fresh instance.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : IFileSource
    {
        private string _nativeCadName;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other text fields, so reading it
        /// on a fresh instance never yields null.
        /// </summary>
        private string _existingBimTitle = string.Empty;
        private string _title;
        private string _fileName;
        private string _sourceModelGuid;
        private string _nativeFileGuid;
        private string _drawingExternalId;
        private EntityId _buildingModelId;
        private string _buildingModelExternalId;
        private string _parentGuid;
        private PluginWeb_BoxData _boxData;
        /// <summary>
        /// Created empty so GetPropertyIfExists can search a new instance. Assigning null through
        /// the setter would make that lookup throw.
        /// </summary>
        private List<PluginWeb_Property> _properties = new List<PluginWeb_Property>();
        private KeyValueBooleanNumber _roomsExport;
        private ModelSourceKind _fileAssetType;
        private string _sheetNumber;
        private string _lastUpload;
        private string _iFCConfiguration;
        /// <summary>
        /// Left null until assigned, unlike Properties, so readers must check for null before
        /// iterating.
        /// </summary>
        private List<PluginWeb_PreviewSelection> _previewSelections;

        public PluginWeb_File()
        {
        }

        public string NativeCadName
        {
            get => _nativeCadName;
            set => _nativeCadName = value;
        }

        public string ExistingBimTitle
        {
            get => _existingBimTitle;
            set => _existingBimTitle = value;
        }

        public string Title
        {
            get => _title;
            set => _title = value;
        }

        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }

        public string SourceModelGuid
        {
            get => _sourceModelGuid;
            set => _sourceModelGuid = value;
        }

        public string NativeFileGuid
        {
            get => _nativeFileGuid;
            set => _nativeFileGuid = value;
        }

        public string DrawingExternalId
        {
            get => _drawingExternalId;
            set => _drawingExternalId = value;
        }

        public EntityId BuildingModelId
        {
            get => _buildingModelId;
            set => _buildingModelId = value;
        }

        public string BuildingModelExternalId
        {
            get => _buildingModelExternalId;
            set => _buildingModelExternalId = value;
        }

        public string ParentGuid
        {
            get => _parentGuid;
            set => _parentGuid = value;
        }

        public PluginWeb_BoxData BoxData
        {
            get => _boxData;
            set => _boxData = value;
        }

        public List<PluginWeb_Property> Properties
        {
            get => _properties;
            set => _properties = value;
        }

        public KeyValueBooleanNumber RoomsExport
        {
            get => _roomsExport;
            set => _roomsExport = value;
        }

        public ModelSourceKind FileAssetType
        {
            get => _fileAssetType;
            set => _fileAssetType = value;
        }

        public string SheetNumber
        {
            get => _sheetNumber;
            set => _sheetNumber = value;
        }

        public string LastUpload
        {
            get => _lastUpload;
            set => _lastUpload = value;
        }

        public string IFCConfiguration
        {
            get => _iFCConfiguration;
            set => _iFCConfiguration = value;
        }

        public List<PluginWeb_PreviewSelection> PreviewSelections
        {
            get => _previewSelections;
            set => _previewSelections = value;
        }

        /// <summary>
        /// Returns the first property whose definition master id equals the given id, with both
        /// converted to long before comparing. When none matches it returns the element type's
        /// default. Later duplicates are never reached.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(EntityId propertyMasterId)
        {
            return Properties.Find(prop => (long)prop.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        /// <summary>
        /// Drawing and View both count as drawings; every other kind, including Model and IFC,
        /// returns false.
        /// </summary>
        public bool IsDrawing()
        {
            return this.FileAssetType == ModelSourceKind.Drawing || this.FileAssetType == ModelSourceKind.View;
        }

        /// <summary>
        /// Model and IFC count as models. A kind that is in neither pair makes both IsModel and
        /// IsDrawing return false, so one cannot be treated as the negation of the other.
        /// </summary>
        public bool IsModel()
        {
            return this.FileAssetType == ModelSourceKind.Model || this.FileAssetType == ModelSourceKind.IFC;
        }
    }
}
