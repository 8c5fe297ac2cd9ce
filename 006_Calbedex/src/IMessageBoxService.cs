/*
 * Messaging service for the user. Initialize supplies the language, a translate function taking a
 * key and arguments, and a dispatch action; after that the service shows blocking or non-blocking
 * message boxes, asks questions and drives a progress dialog.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IMessageBoxService
{
    void Initialize(string language, Func<string, object[], string> translate, Action<Action> dispatch);
    void ClearMessages();
    void Show(string title, string message, MessageBoxKind kind, Action callback, MessageBoxButton[] buttons);
    void Show(MessageBoxRequest request);
    void ShowNonBlocking(string title, string message, MessageBoxKind kind, Action callback, MessageBoxButton[] buttons);
    /// <summary>
    /// The result is nullable, so callers must handle the case where no answer is given.
    /// </summary>
    MessageBoxAnswer? Ask(string title, string message, string yesText, string noText, string cancelText);
    /// <summary>
    /// Returns an IProgressDialog, and the service also offers its own calls to update, set the
    /// cancel state of and close the progress.
    /// </summary>
    IProgressDialog OpenProgress(MessageTexts.ProgressText text);
    void UpdateProgress(MessageTexts.ProgressText text);
    void SetCancelable(bool cancelable, bool cancelled);
    void CloseProgress();
    MessageResult ShowMessage(string title, string message, MessageButtons buttons, MessageIcon icon);
}
