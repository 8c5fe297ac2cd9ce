/*
 * A validator over ItemResolver with one helper that checks an upload's file list.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class FileUploadValidator : ValidatorBase<ItemResolver>
{
    private bool HasNamedModelFile(List<PluginWeb_File> files)
    {
        // Only the first Model file is checked; it passes only if its native CAD name is
        // non-empty.
        PluginWeb_File modelFile = files.Find(file => file.FileAssetType == DocumentKind.Model);
        if (modelFile == null || string.IsNullOrEmpty(modelFile.NativeCadName))
        {
            return false;
        }
        return true;
    }
}
