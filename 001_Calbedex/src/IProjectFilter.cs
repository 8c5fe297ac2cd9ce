/*
 * Filter with a name, its project items and a nullable selected id.
 */
using System.Collections.Generic;

public interface IProjectFilter
{
    EntityId? GetSelectedId();
    void SetSelectedId(EntityId? id);
    List<IProjectItem> GetItems();
    string GetName();
}
