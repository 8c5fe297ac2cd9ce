/*
 * Holds private checks on an API context before upload, plus helpers that register model, IFC file
 * and upload model validators on polymorphic validators. The page-limit check is the main rule. It
 * fails with a fatal log when fgt() is null. When fgt().ezn() is positive, it counts pages not yet
 * added and fails with a warning if those plus the current count exceed the limit.
 */
using System.Linq;
using FluentValidation.Validators;

internal sealed class UploadValidator : ValidatorBase<ApiContext>
{
    private bool IsModelCheckEnabled(ApiContext apiContext)
    {
        return apiContext.fgv();
    }

    private bool IsFileCheckEnabled(ApiContext apiContext)
    {
        return apiContext.fgy();
    }

    private bool IsWithinPageLimit(ApiContext apiContext)
    {
        if (apiContext.fgt() == null)
        {
            Logger.LogFatal(StringResolver.ResolveString(194167185), null);
            return false;
        }

        // A limit of zero or less skips the check. Example: with a limit of 10, 8 current pages
        // and 3 new pages, 11 exceeds 10 and the check fails.
        if (apiContext.fgt().ezn() > 0)
        {
            // A page counts as new when its uyd() key is absent from the map returned by
            // woe.vbf().
            var notAddedPages = apiContext.woe.wwj.Count(x => !apiContext.woe.vbf().ContainsKey(x.uyd()));
            var currentPages = apiContext.fgt().ezp();
            if (currentPages + notAddedPages > apiContext.fgt().ezn())
            {
                Logger.LogWarning(string.Format(StringResolver.ResolveString(194167141), notAddedPages, currentPages, apiContext.fgt().ezn()), null);
                return false;
            }
        }

        return true;
    }

    private static void AddModelValidator(PolymorphicValidator<ApiContext, CachedPage> validator, IVisibilityFlags rules, bool isRequired)
    {
        validator.Add<CachedPage>(new ModelValidator2(rules, isRequired));
    }

    private static void AddFileValidator(PolymorphicValidator<ApiContext, IfcFileItem> validator, IVisibilityFlags rules, bool isRequired)
    {
        validator.Add<IfcFileItem>(new IfcFileValidator(rules, isRequired));
    }

    private static void ConfigureRules(PolymorphicValidator<ApiContext, UploadModel> validator)
    {
        validator.Add<UploadModel>(new DefaultInstanceHost());
    }

    private static string FormatSize(ApiContext apiContext)
    {
        // Formats the page limit ezn() through Messages for display.
        return Messages.CreateWithInt(apiContext.fgt().ezn()).__n73b623348bbe9528a5ef4fa8();
    }
}
