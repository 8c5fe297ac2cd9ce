using System.Collections.Generic;

/// <summary>
/// The IFC export configurations offered and the one selected.
/// </summary>
internal sealed class IfcConfigurationService
{
    private readonly List<string> configurations;
    private string selected;

    public IfcConfigurationService(List<string> configurations, string selected)
    {
        this.configurations = configurations ?? new List<string>();
        this.selected = selected;
    }

    public List<string> GetIFCConfigurations() => configurations;

    public string GetCurrentlySelectedIFCConfig() => selected;

    /// <summary>Only an offered configuration other than the selected one is a change.</summary>
    public bool HasChangedIFCConfig(string configuration) => configuration != selected && configurations.Contains(configuration);

    public void SaveCurrentlySelectedIFCConfiguration(string configuration) => selected = configuration;
}
