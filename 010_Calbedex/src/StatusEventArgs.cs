using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class StatusEventArgs : EventArgs
{
    public bool IsCancelled;
    /// <summary>
    /// IsRetry asks for the operation to run again, while IsCancelled stops it.
    /// </summary>
    public bool IsRetry;
}
