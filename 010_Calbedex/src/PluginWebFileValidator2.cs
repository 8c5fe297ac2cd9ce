/*
 * Fails validation of a file whose box data has a null FolderId; it checks no other property.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

/// <summary>Validator for class <see cref="PluginWeb_File"/></summary>
internal sealed class PluginWebFileValidator2 : AbstractValidator<PluginWeb_File>
{
    public PluginWebFileValidator2()
    {
        RuleFor(x => x.BoxData.FolderId).NotNull();
    }
}
