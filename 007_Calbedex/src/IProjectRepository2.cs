/// <summary>
/// Project repository that lists projects, sets the page size, applies a filter, loads items by id
/// and finds folders by name.
/// </summary>
public interface IProjectRepository2
{
    System.Collections.Generic.List<FmBuildingSource> GetProjects();

    void SetPageSize(int pageSize);

    bool ApplyFilter(ProjectFilter filter);

    ItemList LoadItemList(System.Collections.Generic.List<long> ids);

    System.Collections.Generic.List<FolderInfo> FindFolders(string name);

    FolderInfo FindFolder(string name);
}
