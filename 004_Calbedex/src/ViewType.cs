/// <summary>
/// View categories; None is zero, so default(ViewType) means None.
/// </summary>
public enum ViewType {
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}
