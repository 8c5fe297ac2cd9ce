using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class AssetFileQueries
{
    /// <summary>
    /// A View file counts when its NativeFileGuid is in asset.wsb; Model and IFC files are skipped;
    /// other files count when a matching model's Label equals asset.Guid.
    /// </summary>
    public static bool IsFileAccessible(AssetEntry asset, ItemResolver resolver, Catalog uploadManager, List<PluginWeb_File> pluginWeb_Files)
    {
        // A null list falls back to resolver.wor.
        foreach (PluginWeb_File pluginWeb_File in pluginWeb_Files ?? resolver.wor)
        {
            if (pluginWeb_File.FileAssetType == DocumentKind.Model || pluginWeb_File.FileAssetType == DocumentKind.IFC)
            {
                continue;
            }

            if (pluginWeb_File.FileAssetType == DocumentKind.View &&
                asset.wsb.Exists(folderObjectId => folderObjectId == pluginWeb_File.NativeFileGuid))
            {
                return true;
            }

            string modelGuid = AssetKeyResolver.kta(pluginWeb_File);

            if (modelGuid != null)
            {
                PluginData modelFile = uploadManager
                    .czp(pluginWeb_File.NativeFileGuid)?.nzl().Find(
                        model => model.Guid == modelGuid);

                if (modelFile != null)
                {
                    if (modelFile.Label == asset.Guid)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns one ChartLabel per distinct npe() value, and fills both maps for every accessible
    /// asset.
    /// </summary>
    public static
        List<ChartLabel> CollectProjectAssets(
            ItemResolver resolver,
            Catalog uploadManager,
            out Dictionary<long, string> calbedexFolderIdToTargetFolderId,
            out Dictionary<string, string> autodeskObjectIdToCalbedexNativeId)
    {
        var folderObjects = new List<ChartLabel>();
        List<AssetEntry> autodeskObjects = AssetFinder.otp(resolver);
        calbedexFolderIdToTargetFolderId = new Dictionary<long, string>();
        autodeskObjectIdToCalbedexNativeId = new Dictionary<string, string>();

        foreach (AssetEntry ads_object in autodeskObjects)
        {
            if (ads_object.npk()) continue;
            if (IsFileAccessible(ads_object, resolver, uploadManager, null))
            {
                string folderObjectId = ads_object.npe();

                // Several assets can share an npe() value; only the first one found creates the
                // label.
                if (!folderObjects.Exists(folder => folder.GetCaption() == folderObjectId))
                {
                    var folderObject = new ChartLabel();
                    folderObject.SetCaption(folderObjectId);
                    folderObject.Name = ads_object.wsa.Name;
                    // Value throws if lhz() returns no value.
                    folderObject.SetWeight(ads_object.wsa.lhz().Value);
                    folderObject.SetEnabled(true);
                    folderObject.SetTag(ads_object.wsa.lid());
                    folderObject.SetOwner(ads_object.wsa.lif());
                    folderObjects.Add(folderObject);
                }

                // The indexer lets a later asset overwrite an earlier mapping for the same npt()
                // key.
                calbedexFolderIdToTargetFolderId[ads_object.npt()] = folderObjectId;
                // Add throws if two accessible assets share the same Guid.
                autodeskObjectIdToCalbedexNativeId.Add(ads_object.Guid, ads_object.wsa.lhx());
            }
        }

        return folderObjects;
    }
}
