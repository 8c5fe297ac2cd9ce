/// <summary>
/// Written for this project from its callers: where the upload page puts a custom button.
/// </summary>
public enum ButtonPlacement
{
    Default,
    Toolbar,
    ToolbarWithTools,
    Bottom
}
