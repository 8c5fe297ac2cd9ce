/*
 * Named set of TypeBinding rules with a TypeBinding tolerance, plus enabled, default and
 * description settings.
 */
using System.Collections.Generic;

internal sealed class ClashSettings
{
    public string Name;
    public List<TypeBinding> Rules;
    public bool IsEnabled;
    public bool IsDefault;
    public TypeBinding Tolerance;
    public string Description;
}
