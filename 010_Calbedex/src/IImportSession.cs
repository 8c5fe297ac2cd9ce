/*
 * Import session contract for reporting progress: localized messages go to ReportProgress, plain
 * strings go to SetStatusText, SetCancelable switches a flag, and Complete marks the end of the
 * work.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;
using System.Runtime.ExceptionServices;
#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 1573 // Disable "CS1573 Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member ..."
#pragma warning disable 8073 // Disable "CS8073 The result of the expression is always 'false' since a value of type 'T' is never equal to 'null' of type 'T?'"
#pragma warning disable 3016 // Disable "CS3016 Arrays as attribute arguments is not CLS-compliant"
#pragma warning disable 8603 // Disable "CS8603 Possible null reference return"

/// <summary>
/// Because it extends IDisposable, a session can be scoped with a using block so Dispose runs even
/// when the import throws partway through.
/// </summary>
public interface IImportSession : IDisposable {
    /// <summary>
    /// Takes a Messages.LocalizedMessage object, unlike SetStatusText, so callers pass a message
    /// value rather than ready-made text.
    /// </summary>
    void ReportProgress(Messages.LocalizedMessage message);
    void SetStatusText(string text);
    void Complete();
    /// <summary>
    /// Takes a plain bool, so the same call both enables and disables cancellation.
    /// </summary>
    void SetCancelable(bool cancelable);
}

#pragma warning restore  1591
#pragma warning restore  1573
#pragma warning restore  472
#pragma warning restore  114
#pragma warning restore  108
#pragma warning restore 3016
#pragma warning restore 8603
#pragma warning restore 8073
