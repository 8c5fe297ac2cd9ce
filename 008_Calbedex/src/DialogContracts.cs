/*
 * Declares the dialog host contract for message boxes, choice prompts and edit-session dialogs,
 * and the enums passed to it.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IDialogHost
{
    void RegisterScriptHandlers(string name, Func<string, object[], string> handler, Action<Action> dispatcher);
    void ClearDialogs();
    void ShowMessageBox(string title, string message, MessageBoxStyle style, Action onClosed, MessageBoxButtonHandler[] buttons);
    void ShowMessageBoxRequest(MessageBoxRequest request);
    void QueueMessageBox(string title, string message, MessageBoxStyle style, Action onClosed, MessageBoxButtonHandler[] buttons);
    MessageBoxChoice? PromptChoice(string title, string message, string firstOption, string secondOption, string thirdOption);
    IEditSession GetPendingDialog(Edits.EditOptions options);
    void ReleasePendingDialog(Edits.EditOptions options);
    void SetDialogFlags(bool first, bool second);
    void CloseAllDialogs();
    DialogOutcome OpenDialog(string title, string message, DialogButtons buttons, MessageIcon icon);
}

/// <summary>
/// Several names share one value, so Error, Hand and Stop are the same icon. Converting 16 back to
/// text may yield any one of those names.
/// </summary>
public enum MessageIcon
{
    None = 0,
    Error = 16,
    Hand = 16,
    Stop = 16,
    Question = 32,
    Exclamation = 48,
    Warning = 48,
    Asterisk = 64,
    Information = 64,
}

public enum DialogButtons
{
    OK = 0,
    OKCancel = 1,
    /// <summary>
    /// No member has the value 2, so casting 2 to this type gives an unnamed value.
    /// </summary>
    YesNoCancel = 3,
    YesNo = 4,
}

public enum ModelType
{
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}
