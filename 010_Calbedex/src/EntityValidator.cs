/*
 * Validates ExportReportPanel objects with FluentValidation. RuleContext adds one RuleValidator,
 * built from its IsRequired flag, to a polymorphic validator. LabelFormatter builds a label by
 * placing the panel's wse value between two resolved strings.
 */
using System;
using FluentValidation;
using FluentValidation.Validators;

internal sealed class EntityValidator : ValidatorBase<ExportReportPanel>
{
	[Serializable]
	private sealed class LabelFormatter
	{
		internal string Describe(ExportReportPanel panel)
		{
			return StringResolver.ResolveString(194163066) + panel.wse + StringResolver.ResolveString(194123022);
		}

		public static readonly EntityValidator.LabelFormatter Instance = new EntityValidator.LabelFormatter();

		public static Func<ExportReportPanel, string> Label;
	}

	private sealed class RuleContext
	{
		internal void AddRules(PolymorphicValidator<ExportReportPanel, ExportReportPanel> validator)
		{
			validator.Add<ExportReportPanel>(new RuleValidator(this.IsRequired), Array.Empty<string>());
		}

		public bool IsRequired;
	}
}
