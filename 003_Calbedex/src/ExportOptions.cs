public sealed class ExportOptions : Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData
{
    public bool includeHidden;
    public bool includeEmpty;
}
