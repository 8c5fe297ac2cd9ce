/*
 * Maps a ProjectModel onto a new ModelEntry, returned as IModelEntry, by copying its fields one at
 * a time. The model's modules are turned into plugin features through FeatureMapper.ToFeature.
 */
using System.Collections.Generic;

internal static class ModelMappingExtensions
{
    internal static IModelEntry ToUserDto(this ProjectModel model)
    {
        // A null model maps to null instead of an empty entry.
        if (model == null)
            return null;

        ModelEntry entry = new ModelEntry();
        entry.SetId((BimBuildingId)model.Id);
        entry.Name = model.Name;
        entry.SetPhotoUrl(model.PhotoURL);
        entry.SetVisible(model.IsStared);
        entry.SetLocked(model.IsBlocked);
        entry.SetHidden(model.IsMFARequired);
        entry.SetParentId(new long?(model.SiteRightID));
        entry.SetLastUsed(model.LastUsedByUser);
        // A null module list gives null children, not an empty list.
        List<PluginFeature> features = model.Modules != null ? model.Modules.ConvertAll<PluginFeature>(FeatureMapper.ToFeature) : null;
        entry.SetChildren(features);
        entry.SetFolderRequired(model.BoxFolderRequired);
        entry.SetSiteId(new long?(model.SiteID));
        entry.SetDefault(model.HasBoxFolders);
        return entry;
    }
}
