/// <summary>
/// Event arguments telling whether changes exist and whether the state is final.
/// </summary>
internal sealed class StateChangedEventArgs : System.EventArgs
{
    public bool HasChanges;

    public bool IsFinal;
}
