/*
 * UI bridge to a web view: registers named script handlers, each with a dispatcher taking an
 * Action, shows message boxes and button dialogs, prompts among three options, creates and
 * registers progress displays, and toggles a busy state. PromptChoice returns a nullable choice,
 * so callers must handle the case with no value.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IWebViewBridge
{
    void RegisterScript(string name, Func<string, object[], string> handler, Action<Action> dispatcher);

    void ResetBridge();

    void ShowMessageBox(string title, string message, MessageBoxIconKind icon, Action onClose, MessageBoxDialogState[] states);

    void ShowMessageBox(ErrorLogger logger);

    void ShowMessageBoxWithDefault(string title, string message, MessageBoxIconKind icon, Action onClose, MessageBoxDialogState[] states);

    MessageBoxChoice? PromptChoice(string title, string message, string firstOption, string secondOption, string thirdOption);

    IProgressReporter CreateProgress(ButtonResources.ProgressStyle style);

    void RegisterProgress(ButtonResources.ProgressStyle style);

    void SetBusy(bool busy, bool cancelable);

    void ClearBusy();

    DialogAnswer ShowDialog(string title, string message, DialogButtons buttons, MessageIcon icon);
}
