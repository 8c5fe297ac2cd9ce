using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// A class reflecting the data associated with a file uploaded to Box. This information
/// is relevant for the plugin to properly save and manage files within Calbedex CDE.
/// </summary>
public class PluginWeb_BoxData
{
    [DataMember(IsRequired = false)]
    public string BoxName { get; set; } = string.Empty;
    
    /// <summary>
    /// Left null by default; only the From factories fill it from the source file.
    /// </summary>
    public EntityId? MasterId { get; set; }
    
    /// <summary>
    /// -1 marks a file with no folder yet; the From factories fall back to the same value when the
    /// source has no folder id.
    /// </summary>
    public EntityId? FolderId { get; set; } = (EntityId)(-1L);
    
    public string Path { get; set; } = StringResolver.ResolveString(1081562711);
    
    public string Version { get; set; } = StringResolver.ResolveString(1081556213);
    
    public bool StatusCodeRequired { get; set; } = false;
    
    public EntityId? SelectedStatusId { get; set; } = null;
    
    public Calbedex.Plugins.Core.Client.Build.Models.BoxCad.BoxPropertyDropdown StatusDropdown { get; set; }

    /// <summary>
    /// Creates <see cref="PluginWeb_BoxData"/> instance based on the given Box file.
    /// </summary>
    /// <param name="boxFile">Box file object</param>
    /// <returns><see cref="PluginWeb_BoxData"/> instance.</returns>
    public static PluginWeb_BoxData From(BoxFileSource boxFile)
    {
        return new PluginWeb_BoxData
        {
            BoxName = boxFile.GetDBFileName() ?? string.Empty,
            FolderId = boxFile.return_folder_id ?? (EntityId)(-1L),
            Path = (long?)boxFile.return_folder_id == -1 ? StringResolver.ResolveString(1081562711) : boxFile.CurrentWebObjectPath(),
            MasterId = boxFile.return_MasterID(),
            Version = boxFile.CurrentVersion(),
            SelectedStatusId = boxFile.GetCodeID(),
            StatusCodeRequired = boxFile.IsCodeProperty(),
            StatusDropdown = boxFile.GetStatusDropdown()
        };
    }
    
    /// <summary>
    /// Creates <see cref="PluginWeb_BoxData"/> instance based on the given Current and BoxData configuration.
    /// </summary>
    /// <param name="boxFile">Box file object</param>
    /// <param name="boxData">Box file property data</param>
    /// <returns><see cref="PluginWeb_BoxData"/> instance.</returns>
    public static PluginWeb_BoxData From(BoxItem boxFile, IDescriptorCatalog boxData)
    {
        // The status property is found by the fixed key -988 among the catalog descriptors; a null
        // catalog or a missing descriptor leaves statusDefinition null.
        var statusDefinition = boxData?.GetDescriptors()?.FirstOrDefault(x => (long?)x?.GetKey() == -988L);
        // Matches the file's property record against the status descriptor's key; with no
        // descriptor the key is null and only a record with a null key could match.
        var statusProperty =
            boxFile?.GetPropertyRecords()?.FirstOrDefault(x => (long?)x?.GetKey() == (long?)statusDefinition?.GetKey());
        
        // Every source value is reached through null-conditional access, so a null file or catalog
        // yields an empty name, folder id -1 and null version and master id.
        return new PluginWeb_BoxData
        {
            BoxName = boxFile?.Name ?? string.Empty,
            FolderId = (EntityId)(boxFile?.return_folder_id() ?? -1L),
            Path = boxFile?.return_folder_id() == -1 ? StringResolver.ResolveString(1081562711) : boxFile?.return_file_folderPath(),
            MasterId = boxFile?.return_MasterID(),
            Version = boxFile?.return_file_Version(),
            SelectedStatusId = EntityId.TryParseId(statusProperty?.GetValue()?.Key, out EntityId selectedStatusId) ? selectedStatusId : (EntityId?)null,
            StatusCodeRequired = boxData?.get_file_status() ?? false,
            StatusDropdown = DropdownBuilder.GetStatusDropdownFromBox(statusDefinition, statusProperty)
        };
    }
}
