/*
 * Disposable editor handle that applies settings, sets the title and enabled state, and commits.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

public interface IEditSession : IDisposable
{
    void Apply(MessageBoxOptions.EditorSettings settings);
    void SetTitle(string title);
    void Commit();
    void SetEnabled(bool enabled);
}
