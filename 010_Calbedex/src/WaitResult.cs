/// <summary>
/// How ProcessRunner's wait for a process ended: still running (or exited), killed for its memory,
/// or killed at the timeout.
/// </summary>
internal enum WaitResult
{
    Running,
    MemoryExceeded,
    TimedOut
}
