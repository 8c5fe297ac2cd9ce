/*
 * FluentValidation rules for PluginWeb_File: the file must exist, have a file name, and have a
 * defined asset type other than None. IFC files also need an IFC configuration.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

internal sealed class PluginWebFileValidator : ValidatorBase<PluginWeb_File>
{
    public PluginWebFileValidator()
    {
        // Stop halts after the first failing rule, so a null file never reaches the property
        // rules.
        ClassLevelCascadeMode = CascadeMode.Stop;
        RuleFor(file => file).NotNull();
        // Each message starts with the file's NativeFileGuid.
        RuleFor(file => file.FileName).NotNull().NotEmpty().WithMessage(file => $"{file.NativeFileGuid} {Messages.Message194142518}");
        RuleFor(file => file.FileAssetType).IsInEnum().NotEqual(DocumentKind.None).WithMessage(file => $"{file.NativeFileGuid} {Messages.Message194142564}");
        RuleFor(file => file.IFCConfiguration).NotNull().NotEmpty().When(file => file.FileAssetType == DocumentKind.IFC).WithMessage(file => $"{file.NativeFileGuid} {Messages.Message194142443}");
    }
}
