using FluentValidation;

/// <summary>
/// Base of the plug-in's validators, which other parts name AbstractValidator: the rules of
/// FluentValidation.
/// </summary>
internal abstract class ValidatorBase<T> : AbstractValidator<T>
{
}
