/*
 * Mutable container for a list of document records and a list of group records. The getters return
 * the stored lists, which stay null until they are set.
 */
#nullable disable
using System.Collections.Generic;

public sealed class SceneLists
{
    private List<DocumentRecord> entries;
    private List<GroupRecord> groups;

    public List<DocumentRecord> GetEntries() => this.entries;

    public void SetEntries(List<DocumentRecord> value) => this.entries = value;

    public List<GroupRecord> GetGroups() => this.groups;

    public void SetGroups(List<GroupRecord> value) => this.groups = value;
}
