/// <summary>
/// Holds a file's IFC settings on top of a ValidatedModel built from the same web file record. The
/// constructor copies only the record's IFC configuration; the other three values stay null or
/// false until set. Accessor names differ from the fields they use: GetTitle/SetTitle read and
/// write the forge configuration, IsEnabled/SetEnabled the legacy-exporter flag, and
/// IsHidden/SetHidden the referenced-material-names flag. The public setters pass through private
/// ones.
/// </summary>
public sealed class IfcFileItem : ValidatedModel
{
    private string IfcConfiguration;
    private string IfcForgeConfiguration;
    private bool useLegacyIfcExporter;
    private bool ifcPreferReferencedMaterialNames;

    public IfcFileItem(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File file): base(file)
    {
        SetIfcConfiguration(file.IFCConfiguration);
    }
    
    public string GetIfcConfiguration()
    {
        return IfcConfiguration;
    }

    private void SetIfcConfiguration(string ifcConfiguration)
    {
        IfcConfiguration = ifcConfiguration;
    }

    public string GetTitle()
    {
        return IfcForgeConfiguration;
    }

    private void SetIfcForgeConfiguration(string ifcForgeConfiguration)
    {
        IfcForgeConfiguration = ifcForgeConfiguration;
    }

    public bool IsEnabled()
    {
        return useLegacyIfcExporter;
    }

    private void SetUseLegacyIfcExporter(bool useLegacyIfcExporter)
    {
        this.useLegacyIfcExporter = useLegacyIfcExporter;
    }

    public bool IsHidden()
    {
        return ifcPreferReferencedMaterialNames;
    }

    public void SetHidden(bool ifcPreferReferencedMaterialNames)
    {
        this.ifcPreferReferencedMaterialNames = ifcPreferReferencedMaterialNames;
    }

    #region **------**

    public void SetTitle(string ifcForgeConfiguration)
    {
        SetIfcForgeConfiguration(ifcForgeConfiguration);
    }

    public void SetEnabled(bool useLegacyIfcExporter)
    {
        SetUseLegacyIfcExporter(useLegacyIfcExporter);
    }

    #endregion
}
