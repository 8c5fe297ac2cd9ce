/*
 * Project data store contract. It reads plugin items, the current item, languages, settings and
 * disciplines, and per project it reads folders, measure feature flags, sheets and views. Items
 * are renamed, deleted, uploaded, moved and linked by building ID; a rename returns a building ID.
 */
using System.Collections.Generic;

public interface IProjectRepository
{
    List<IPluginItem> GetAll();
    IPluginItem GetById(BimBuildingId id);
    List<BoxFolderDto> GetLanguages();
    List<cff> GetFolders(long projectId);
    IFeatureFlags GetMeasures(long projectId);
    bfr GetSettings();
    IPluginItem GetCurrent();
    bds GetDisciplines();
    BimBuildingId Rename(BimBuildingId id, string name);
    void Delete(BimBuildingId id);
    qk GetSheets(long projectId, List<oz> sheets);
    bug GetViews(long projectId, List<ym> views);
    void Upload(BimBuildingId id, bkb model, List<zb> files, long folderId);
    bpe Move(BimBuildingId id, List<me> targets);
    brb Link(BimBuildingId id, List<long> ids);
}
