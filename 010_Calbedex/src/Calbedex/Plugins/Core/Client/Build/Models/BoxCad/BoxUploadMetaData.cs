using System.Collections.Generic;

using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
/// Internal, so only this assembly builds the upload metadata. Every id is nullable, and null means
/// the value is not set.
/// </summary>
internal class BoxUploadMetaData
{
    /// <summary>
    ///     The name of the xml file
    /// </summary>
    /// <example>Building C - Revit.xml</example>
    public string Filename { get; set; }

    /// <summary>
    ///     Fields number of the current master
    /// </summary>
    /// <example>25850</example>
    public EntityId? MasterID { get; set; }

    /// <summary>
    ///     Fields number of the current area file
    /// </summary>
    /// <example>85</example>
    public EntityId? AreaFileID { get; set; }

    /// <summary>
    ///     Fields number of the current folder
    /// </summary>
    /// <example>85</example>
    public EntityId? FolderID { get; set; }

    /// <summary>
    ///     The properties to be attached to the folder
    /// </summary>
    public List<KeyValueRpc_IdString> Properties { get; set; }

    /// <summary>
    /// The statuscode id of the document.
    /// </summary>
    public EntityId? StatusCodeID { get; set; }

    /// <summary>
    /// Path to a PDF file sent along with the upload. It is a file path, not file content.
    /// </summary>
    public string DbePdfFilePath { get; set; }

    /// <summary>
    /// Id of the upload log entry. Null when no log entry is linked.
    /// </summary>
    public EntityId? UploadLogID { get; set; }

    /// <summary>
    /// Id of the chosen package. Null when no package is selected.
    /// </summary>
    public EntityId? SelectedPackageID { get; set; }
}
