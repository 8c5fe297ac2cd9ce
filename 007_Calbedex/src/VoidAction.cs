/// <summary>
/// Delegate for a parameterless callback that returns nothing.
/// </summary>
public delegate void VoidAction();
