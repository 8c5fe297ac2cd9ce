/*
 * Rejects an upload building model that is null, has a null or negative Id, or has a null or empty
 * FileName, and reports every failure with the same combined Common and Upload message.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

internal sealed class PluginWebBuildingModelValidator : ValidatorBase<PluginWeb_BuildingModel>
{
    public PluginWebBuildingModelValidator()
    {
        this.RuleFor(model => model)
            .NotNull()
            .WithMessage(RuleSets.Combine(new RuleSets.RuleSet[] { RuleSets.Common, RuleSets.Upload }).ToMessage());
        // The literal is cast to BimBuildingId so the comparison uses the property's own type.
        this.RuleFor(model => model.Id)
            .NotNull()
            .GreaterThanOrEqualTo((BimBuildingId)0L)
            .WithMessage(RuleSets.Combine(new RuleSets.RuleSet[] { RuleSets.Common, RuleSets.Upload }).ToMessage());
        this.RuleFor(model => model.FileName)
            .NotNull()
            .NotEmpty()
            .WithMessage(RuleSets.Combine(new RuleSets.RuleSet[] { RuleSets.Common, RuleSets.Upload }).ToMessage());
    }
}
