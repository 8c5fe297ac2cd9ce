using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// As a struct, ReportSettings is copied on assignment, so changing a copy leaves the original as
/// it was.
/// </summary>
public struct ReportSettings
{
    public Action<string, Exception> ErrorHandler;
    /// <summary>
    /// A null value here means no choice was made, which is kept apart from an explicit true or
    /// false.
    /// </summary>
    public bool? ShowDialog;
    public Uri ReportUri;
}
