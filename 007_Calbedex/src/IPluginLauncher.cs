/// <summary>
/// Launches with a column sink, a pipeline context and box properties.
/// </summary>
public interface IPluginLauncher
{
    void Launch(ICustomColumnSink sink, PipelineContext context, System.Collections.Generic.List<BoxProperty> properties);
}
