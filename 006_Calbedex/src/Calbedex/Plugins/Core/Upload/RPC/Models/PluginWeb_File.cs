/*
 * Describes one file for upload on top of FileBase: its names and GUIDs, the building model it
 * belongs to, box data, metadata properties, its asset kind and preview selections. The two kind
 * checks read only FileAssetType, and the property lookup searches the Properties list by
 * definition master id.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : FileBase
    {
        private string _nativeCadName;
        /// <summary>
        /// Starts as an empty string, so reading it on a new instance never gives null.
        /// </summary>
        private string _existingBimTitle = string.Empty;
        private string _title;
        private string _fileName;
        private string _sourceModelGuid;
        private string _nativeFileGuid;
        private string _drawingExternalId;
        private BuildingBaseId _buildingModelId;
        private string _buildingModelExternalId;
        private string _parentGuid;
        private PluginWeb_BoxData _boxData;
        /// <summary>
        /// Starts as an empty list so GetPropertyIfExists can search a fresh instance; it must not
        /// be set to null before that lookup runs.
        /// </summary>
        private List<PluginWeb_Property> _properties = new List<PluginWeb_Property>();
        private KeyValueBooleanNumber _roomending;
        private ViewKind _assetType;
        private string _sheetNumber;
        private string _lastUpload;
        private string _iFCConfiguration;
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        private List<PluginWeb_PreviewSelection> _previewSelections;

        public string NativeCadName { get => _nativeCadName; set => _nativeCadName = value; }
        public string ExistingBimTitle { get => _existingBimTitle; set => _existingBimTitle = value; }
        public string Title { get => _title; set => _title = value; }
        public string FileName { get => _fileName; set => _fileName = value; }
        public string SourceModelGuid { get => _sourceModelGuid; set => _sourceModelGuid = value; }
        public string NativeFileGuid { get => _nativeFileGuid; set => _nativeFileGuid = value; }
        public string DrawingExternalId { get => _drawingExternalId; set => _drawingExternalId = value; }
        public BuildingBaseId BuildingModelId { get => _buildingModelId; set => _buildingModelId = value; }
        public string BuildingModelExternalId { get => _buildingModelExternalId; set => _buildingModelExternalId = value; }
        public string ParentGuid { get => _parentGuid; set => _parentGuid = value; }
        public PluginWeb_BoxData BoxData { get => _boxData; set => _boxData = value; }
        public List<PluginWeb_Property> Properties { get => _properties; set => _properties = value; }
        public KeyValueBooleanNumber RoomsExport { get => _roomending; set => _roomending = value; }
        public ViewKind FileAssetType { get => _assetType; set => _assetType = value; }
        public string SheetNumber { get => _sheetNumber; set => _sheetNumber = value; }
        public string LastUpload { get => _lastUpload; set => _lastUpload = value; }
        public string IFCConfiguration { get => _iFCConfiguration; set => _iFCConfiguration = value; }
        public List<PluginWeb_PreviewSelection> PreviewSelections { get => _previewSelections; set => _previewSelections = value; }

        /// <summary>
        /// Both ids are cast to long before comparing, so equal numeric values match, such as 42
        /// against 42; List.Find returns the first match, or the default value when none matches.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(BuildingBaseId propertyMasterId)
            => Properties.Find(x => (long)x.PropertyDefinitionMasterID == (long)propertyMasterId);

        /// <summary>
        /// Drawing and View count as drawings, Model and IFC as models; a kind outside these four
        /// gives false from both checks.
        /// </summary>
        public bool IsDrawing()
            => FileAssetType == ViewKind.Drawing || FileAssetType == ViewKind.View;
        public bool IsModel()
            => FileAssetType == ViewKind.Model || FileAssetType == ViewKind.IFC;
    }
}
