/*
 * Builds FluentValidation rules for IfcFileItem. The whole item is always checked by a
 * ModelValidator, and when hasPath is true the FileName property is also checked by a StringRule
 * built from options.wvg.
 */
using System;
using FluentValidation;
using FluentValidation.Validators;
using System.Linq.Expressions;

internal sealed class IfcFileValidator : ValidatorBase<IfcFileItem>
{
    public IfcFileValidator(IVisibilityFlags options, bool hasPath)
    {
        // The expression tree is file => file, so the rule targets the item itself.
        ParameterExpression file = Expression.Parameter(typeof(IfcFileItem), "file");
        RuleFor(Expression.Lambda<Func<IfcFileItem, IfcFileItem>>(file, new ParameterExpression[]
            {
                file
            })).SetInheritanceValidator(delegate (PolymorphicValidator<IfcFileItem, IfcFileItem> polymorphicValidatorAsCad)
            {
                polymorphicValidatorAsCad.Add(new ModelValidator(hasPath));
            });

        // Without a path, no file-name rule is added.
        if (!hasPath) return;
        
        ParameterExpression file2 = Expression.Parameter(typeof(IfcFileItem), "file");
        // Equivalent to file => file.FileName, with the getter taken from ValidatedModel.
        RuleFor(Expression.Lambda<Func<IfcFileItem, string>>(Expression.Property(file2, typeof(ValidatedModel).GetMethod("get_FileName", new Type[0])), new ParameterExpression[]
            {
                file2
            })).SetInheritanceValidator(delegate (PolymorphicValidator<IfcFileItem, string> polymorphicValidatorAsCad)
            {
                polymorphicValidatorAsCad.Add(new StringRule(options.wvg));
            });
    }
}
