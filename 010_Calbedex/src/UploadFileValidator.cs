/*
 * Requires an upload file to have a non-empty name and a non-null folder id.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

internal sealed class UploadFileValidator : AbstractValidator<PluginWeb_File>
{
	public UploadFileValidator()
	{
		RuleFor(file => file.FileName).NotEmpty();
		RuleFor(file => file.BoxData.FolderId).NotNull();
	}
}
