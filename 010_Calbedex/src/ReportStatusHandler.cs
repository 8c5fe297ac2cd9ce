/*
 * Adds a preview button only when preview is enabled for the context, then always adds a status
 * button and sets a non-compact layout.
 */
using System.Collections.Generic;

internal sealed class ReportStatusHandler : IToolbarProvider
{
    public void BuildToolbar(IToolbarBuilder builder, ApplicationContext context, List<FileRuleBase> rules)
    {
        if (ApplicationContext.IsPreviewEnabled(context))
        {
            builder.AddButton(new PreviewButton());
        }
        builder.AddButton(new StatusButton());
        builder.SetCompact(false);
    }
}
