/*
 * Builds a plugin web file record from an asset entry, then fills it in two later steps: SaveFile
 * copies upload details from a document summary, and ApplyFile adds properties, a display file
 * name and box data from an entry collection. LoadFile gives each record a fresh random drawing
 * id, which SaveFile replaces with the summary's notes value. Both name fields get a resolved
 * suffix appended when it is missing, and the file name is sanitized before that.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class FileMapper : FileHandlerBase<AssetEntry2, DocumentSummary>
{
    public override PluginWeb_File LoadFile(AssetEntry2 file)
    {
        var plugin_Web_File = new PluginWeb_File
        {
            NativeCadName = AddNwdToFileExtensionIfNecessary(file.Name),
            Title = file.Name,
            FileName = SanitizeAndAddNwdIfNecessary(file.Name),
            NativeFileGuid = file.Guid,
            SourceModelGuid = file.wts,
            DrawingExternalId = Guid.NewGuid().ToString(),
            ParentGuid = string.Empty,
            FileAssetType = file.nzl() == null ? DocumentKind.NativeBimFile : DocumentKind.NativeDrawingFile,
            SheetNumber = file.wtt,
            PreviewSelections  = new List<PluginWeb_PreviewSelection>() ,
        };
        return plugin_Web_File;
    }

    public override void SaveFile(PluginWeb_File pluginFile, DocumentSummary documentSummary)
    {
        // This overwrites the random id that LoadFile assigned.
        pluginFile.DrawingExternalId = documentSummary.GetNotes();
        pluginFile.BuildingModelExternalId = documentSummary.GetFileName();
        pluginFile.BuildingModelId = (EntityId)documentSummary.GetFileSize();
        // Converts to local time before formatting with the resolved format string.
        pluginFile.LastUpload = documentSummary.GetLastModified().ToLocalTime().ToString(StringResolver.ResolveString(194170947));
        pluginFile.ExistingBimTitle = documentSummary.Title;
    }

    public override void ApplyFile(PluginWeb_File pluginFile, IEntryCollection entries, EntityId? nativeObjectGuid = null)
    {
        // With null entries, selection and propertyGroups are null, so Properties becomes an empty
        // list and FileName stays unchanged.
        var selection = entries?.GetAttachments().Find(x => x.__n3336d06250ece21b518e20bb() == pluginFile.NativeFileGuid);
        var propertyGroups = entries?.__n13e4a28439fcaf9e7c0af890();
        pluginFile.Properties = (propertyGroups != null ? PluginWebConversions.ToPluginWebProperties(propertyGroups, selection?.GetSelectedItems()) : null) ?? new List<PluginWeb_Property>();
        // A null or whitespace selection label keeps the sanitized name set by LoadFile.
        pluginFile.FileName = !string.IsNullOrWhiteSpace(selection?.GetSelectionLabel()) ? selection?.GetSelectionLabel() : pluginFile.FileName;
        // The early return keeps the second check from replacing box data already set here.
        if (selection is BoxFile || entries is ReportModel)
        {
            pluginFile.BoxData = PluginWeb_BoxData.From((BoxFile)selection);
            return;
        }

        // When neither condition holds, BoxData keeps its previous value.
        if (selection is BoxFileInfo || entries is ItemFilterSet)
            pluginFile.BoxData = PluginWeb_BoxData.From((BoxFileInfo)selection, entries);
    }

    private string SanitizeAndAddNwdIfNecessary(string file_Name)
    {
        file_Name = AppUtils.SanitizeFileName(file_Name);
        file_Name = AddNwdToFileExtensionIfNecessary(file_Name);
        return file_Name;
    }

    /// <summary>
    /// A null name passes through unchanged, and a name that already ends with the suffix is not
    /// extended again.
    /// </summary>
    private string AddNwdToFileExtensionIfNecessary(string file_Name)
    {
        if (file_Name != null && !file_Name.EndsWith(StringResolver.ResolveString(194160106)))
            file_Name += StringResolver.ResolveString(194160106);

        return file_Name;
    }
}
