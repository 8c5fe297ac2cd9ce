using System;
using System.Collections.Generic;

/// <summary>
/// Confirmed is tri-state: null means no answer has been given yet, which is distinct from true or
/// false.
/// </summary>
public struct ErrorReporting {
    /// <summary>
    /// ErrorCallback may be null in a default struct, so invoke it conditionally.
    /// </summary>
    public Action<string, Exception> ErrorCallback;
    public bool? Confirmed;
    public Uri Endpoint;
}
