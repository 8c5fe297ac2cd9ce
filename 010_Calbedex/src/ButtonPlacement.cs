/// <summary>
/// Where the upload page puts a custom button.
/// </summary>
public enum ButtonPlacement
{
    Default,
    Toolbar,
    ToolbarWithTools,
    Bottom
}
