/// <summary>
/// Handle that reports liveness, exposes a state object and can be released.
/// </summary>
internal interface IHandle
{
    bool IsAlive();

    object GetState();

    void Release();
}
