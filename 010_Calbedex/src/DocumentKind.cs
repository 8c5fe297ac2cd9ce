/// <summary>
/// Document categories; None is zero, so an unset field defaults to it.
/// </summary>
public enum DocumentKind {
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}
