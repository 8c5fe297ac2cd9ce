/*
 * ExportReportPanel validator holding a readonly list of rule names.
 */
using System.Collections.Generic;

internal sealed class RuleValidator : ValidatorBase<ExportReportPanel>
{
    private readonly List<string> _ruleNames;
}
