/*
 * Maps a BIM file source, its matching attachment and an upload item onto the web file model.
 * LoadFile builds a new PluginWeb_File from the source. ApplyFile fills in properties, file name
 * and box data from the data collection, and SaveFile copies upload details from the stored item.
 * The rooms export flag and the rooms preview option share one condition: the feature flag is on
 * or khd() is non-empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class PluginFileMapper : FileHandlerBase<BimFileSource, UploadItem>
{
    /// <summary>
    /// RoomsExport is true whenever the flag is set, even with an empty khd() list, but its number
    /// is always the actual count.
    /// </summary>
    public override PluginWeb_File LoadFile(BimFileSource source)
    {
        var pwf = new Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File
        {
            NativeCadName = source.wqq,
            Title = source.Name,
            FileName = ModifiedFileName(source.wqq),
            NativeFileGuid = source.Guid,
            FileAssetType = DocumentKind.Model,
            RoomsExport = new KeyValueBooleanNumber(
                FeatureFlags.gba() 
                ? true
                : source.khd().Count > 0,
                source.khd().Count),
            PreviewSelections = CreatePreviewSelections(source)
        };
        return pwf;
    }


    /// <summary>
    /// Picks the first attachment that matches either rev or the file's native GUID through its two
    /// accessors. When data is null, properties become an empty list, the file name is kept and box
    /// data is left unchanged.
    /// </summary>
    public override void ApplyFile(PluginWeb_File web, IEntryCollection data, EntityId? rev = null)
    {

        var selection = data?.GetAttachments().Find(it => (long?)it.__nedb48465b6333829af7c040c() == (long?)rev || it.__n3336d06250ece21b518e20bb() == web.NativeFileGuid);
    
        var properties = data?.__n13e4a28439fcaf9e7c0af890();

        web.Properties = (properties != null ? PluginWebConversions.ToPluginWebProperties(properties, selection?.GetSelectedItems()) : null) ?? new List<PluginWeb_Property>();

        // A blank or missing selection label keeps the name computed in LoadFile.
        web.FileName = !String.IsNullOrWhiteSpace(selection?.GetSelectionLabel()) ? selection?.GetSelectionLabel() : web.FileName;

        // The branch depends on either the selection's type or the data's type. If neither
        // matches, BoxData keeps its previous value.
        if (selection is BoxFile || data is ReportModel)
        {
            web.BoxData = PluginWeb_BoxData.From((BoxFile)selection);
        }
        else if (selection is BoxFileInfo || data is ItemFilterSet)
        {
            web.BoxData = PluginWeb_BoxData.From((BoxFileInfo)selection, data);
        }

    }


    public override void SaveFile(PluginWeb_File web, UploadItem item)
    {
        web.BuildingModelExternalId = item.GetFileName();
        web.BuildingModelId = (EntityId)item.GetFileSize();
        // Converts the item's modification time to local time before formatting it with the "u"
        // pattern.
        web.LastUpload = item.GetLastModified().ToLocalTime().ToString("u");
        web.ExistingBimTitle = item.Title;
    }

    /// <summary>
    /// Sanitises the name with AppUtils, then passes it to the overload that strips a suffix and
    /// restores the original extension.
    /// </summary>
    private static string ModifiedFileName(string filename)
    {
        string originalFilename = filename;

        string hiddenFilename = AppUtils.SanitizeFileName(originalFilename);
        string modifiedFilename = ModifiedFileName(hiddenFilename, originalFilename);

        return modifiedFilename;
    }

    private static string ModifiedFileName(string hiddenFilename, string originalFilename)
    {
        string ext = Path.GetExtension(originalFilename);
        hiddenFilename = AppUtils.StripSuffix(hiddenFilename);
        // Adds the original extension only when the stripped name lacks it. For example, "plan"
        // with original "plan.ifc" becomes "plan.ifc", and "plan.ifc" stays unchanged; a null name
        // stays null.
        if ( hiddenFilename != null && !hiddenFilename.EndsWith(ext) )
            hiddenFilename += ext;

        return hiddenFilename;
    }

    /// <summary>
    /// Returns at most one entry, the enabled and preselected rooms option, under the same
    /// condition as RoomsExport; otherwise it returns an empty list.
    /// </summary>
    private List<PluginWeb_PreviewSelection> CreatePreviewSelections(BimFileSource source)
    {
        var result = new List<PluginWeb_PreviewSelection>();

        if (FeatureFlags.gba() || source.khd().Any() )
        {
            result.Add(new PluginWeb_PreviewSelection()
            {
                Id = ExportKind.Rooms,
                IsEnabled = true,
                DisplayText = Messages.Message194155658.__n73b623348bbe9528a5ef4fa8(),
                Selected = true
            });
        }

        return result;
    }
}
