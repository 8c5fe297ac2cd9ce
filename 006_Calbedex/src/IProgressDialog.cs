/*
 * Disposable progress dialog with calls for progress text, status, cancel state and close.
 */
using System;

public interface IProgressDialog : IDisposable
{
    void UpdateProgress(MessageTexts.ProgressText text);
    void UpdateStatus(string status);
    void CloseProgress();
    void SetCancelable(bool cancelable);
}
