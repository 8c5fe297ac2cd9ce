using System;

/// <summary>
/// Disposable handle to an open dialog that can attach a rule, change the title, toggle buttons and
/// dismiss.
/// </summary>
public interface IDialogSession : IDisposable
{
    void Attach(RuleSets.cb rule);
    void SetTitle(string title);
    void Dismiss();
    void SetButtons(bool enabled);
}
