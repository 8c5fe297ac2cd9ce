using System;
using System.Collections.Generic;
using System.IO;

internal interface IRuleEvaluator
{
    void Prepare(RuleInput input);
    bool Validate(RuleInput input, RuleOutcome outcome);
}
