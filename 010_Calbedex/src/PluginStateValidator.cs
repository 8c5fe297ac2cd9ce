/*
 * Validates PluginStateData by handing the whole object to PluginStateRulesValidator.
 */
using FluentValidation;

internal sealed class PluginStateValidator : ValidatorBase<PluginStateData>
{
	public PluginStateValidator()
	{
		// Stop ends validation after the first failing rule.
		ClassLevelCascadeMode = CascadeMode.Stop;
		RuleFor(state => state).SetInheritanceValidator(validator => validator.Add<PluginStateData>(new PluginStateRulesValidator()));
	}
}
