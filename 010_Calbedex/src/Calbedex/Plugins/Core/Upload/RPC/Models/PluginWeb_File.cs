using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Upload request for one file, carrying the BIM link, target folder, metadata properties and Box
/// settings together.
/// </summary>
public class PluginWeb_File : ICadFileInfo
{
    private string _nativeCAD_Name = null!;
    private string _existingBimTitle = string.Empty;

    // Settings to also upload to Box.
    private string? _title;

    private string? _fileName;
    private string? _sourceModelGuid;
    private string? _nativeFileGuid;
    private string? _drawingExternalId;
    private EntityId _buildingModelId;
    private string? _buildingModelExternalId;
    private string? _parentGuid;
    private PluginWeb_BoxData _boxData = null!;
    /// <summary>
    /// Starts empty rather than null so Find in GetPropertyIfExists works on a file with no
    /// properties.
    /// </summary>
    private List<PluginWeb_Property> _properties = [];
    private KeyValueBooleanNumber _roomsExport = null!;
    private DocumentKind _fileAssetType;
    private string? _sheetNumber;
    private string? _lastUpload;
    private string? _iFCConfiguration;

    /// <summary>
    /// The title of the model in the BIM that the file will be linked to.
    /// </summary>
    public string NativeCadName
    {
        get => _nativeCAD_Name;
        set => _nativeCAD_Name = value;
    }

    /// <summary>
    /// The name of the existing BIM that is to be updated. Only relevant when uploading a revision or an override.
    /// </summary>
    public string ExistingBimTitle
    {
        get => _existingBimTitle;
        set => _existingBimTitle = value;
    }

    /// <summary>
    /// The title of the file to upload in Box. When null or whitespace, the title is created from the file name (and section).
    /// </summary>
    public string? Title
    {
        get => _title;
        set => _title = value;
    }

    /// <summary>
    /// File name.
    /// </summary>
    public string? FileName
    {
        get => _fileName;
        set => _fileName = value;
    }

    /// <summary>
    /// The Guid in this building given to the model.
    /// </summary>
    public string? SourceModelGuid
    {
        get => _sourceModelGuid;
        set => _sourceModelGuid = value;
    }

    /// <summary>
    /// The Guid of the native model in Box.
    /// </summary>
    public string? NativeFileGuid
    {
        get => _nativeFileGuid;
        set => _nativeFileGuid = value;
    }

    /// <summary>
    /// The Guid of the drawing external Id in Box.
    /// </summary>
    public string? DrawingExternalId
    {
        get => _drawingExternalId;
        set => _drawingExternalId = value;
    }

    /// <summary>
    /// The id of the model in Box when uploading a revision.
    /// </summary>
    public EntityId BuildingModelId
    {
        get => _buildingModelId;
        set => _buildingModelId = value;
    }

    /// <summary>
    /// The external id of the model in Box when uploading a revision.
    /// </summary>
    public string? BuildingModelExternalId
    {
        get => _buildingModelExternalId;
        set => _buildingModelExternalId = value;
    }

    /// <summary>
    /// The folder [<see langword="string"/>Guid] in which the file should be uploaded. When null or white space, or if the folder doesn't exists, the file is uploaded in the
    /// On very first folder available to the user.
    /// </summary>
    public string? ParentGuid
    {
        get => _parentGuid;
        set => _parentGuid = value;
    }

    /// <summary>
    /// Wrapper around Info used to send files with metadata to box.
    /// </summary>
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

    public DocumentKind FileAssetType
    {
        get => _fileAssetType;
        set => _fileAssetType = value;
    }

    public string? SheetNumber
    {
        get => _sheetNumber;
        set => _sheetNumber = value;
    }

    public string? LastUpload
    {
        get => _lastUpload;
        set => _lastUpload = value;
    }

    public string? IFCConfiguration
    {
        get => _iFCConfiguration;
        set => _iFCConfiguration = value;
    }

    /// <summary>
    /// Null means no preview selections were sent, which differs from an empty list.
    /// </summary>
    private List<PluginWeb_PreviewSelection>? _previewSelections;

    public List<PluginWeb_PreviewSelection>? PreviewSelections
    {
        get => _previewSelections;
        set => _previewSelections = value;
    }

    /// <summary>
    /// Matches on the numeric value of both ids, so ids that compare unequal as EntityId but share
    /// the same long value still match. Returns null when nothing matches, and the first match when
    /// there are duplicates.
    /// </summary>
    public PluginWeb_Property? GetPropertyIfExists(EntityId propertyMasterId) =>
        Properties.Find(x => (long)x.PropertyDefinitionMasterID == (long)propertyMasterId);

    /// <summary>
    /// Checks whether this file is a drawing asset type.
    /// </summary>
    /// <returns></returns>
    public bool IsDrawing() => FileAssetType is DocumentKind.Drawing or DocumentKind.View;

    /// <summary>
    /// Checks whether this file is a model asset type.
    /// </summary>
    /// <returns></returns>
    public bool IsModel() => FileAssetType is DocumentKind.Model or DocumentKind.IFC;
}
