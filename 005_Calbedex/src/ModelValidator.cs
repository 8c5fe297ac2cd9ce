/*
 * Validates a source file: the inheritance rule always applies, and in strict mode the file name
 * must also pass the configured name pattern filter.
 */
using FluentValidation;

/// <summary>
/// Provides validation rules for <see cref="SourceFile"/>.
/// </summary>
internal sealed class ModelValidator : ValidatorBase<SourceFile>
{
    public ModelValidator(IFlagSet options, bool strict)
    {
        this.RuleFor(file => file).SetInheritanceValidator(rules => rules.Add(new InheritanceRule(strict)));
        if (strict)
        {
            this.RuleFor(file => file.FileName).SetInheritanceValidator(rules => rules.Add(new StringFilter(options.FileNamePattern)));
        }
    }
}
