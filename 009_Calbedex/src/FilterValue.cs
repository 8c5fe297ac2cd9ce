/*
 * Pairs a message-box field kind with a nullable index.
 */
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

public sealed class FilterValue
{
    public MessageBoxOptions.FieldKind Field;
    public int? Index;
}
