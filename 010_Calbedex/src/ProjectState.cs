/*
 * Holds a project's slots, properties, resource packages and label; Reset starts all of them
 * afresh.
 */
using System.Collections.Generic;

public sealed class ProjectState
{
    public SlotTable Slots = new SlotTable();

    public Dictionary<string, string> Properties = new Dictionary<string, string>();

    public List<CadExportPackage> Resources = new List<CadExportPackage>();

    public string Label = string.Empty;

    public void Reset()
    {
        Slots = new SlotTable();
        Properties = new Dictionary<string, string>();
        Label = string.Empty;
        // Each package is disposed, then the list is cleared in place rather than replaced, so
        // outside references see it empty.
        foreach (CadExportPackage item in Resources)
        {
            item.Dispose();
        }
        Resources.Clear();
    }
}
