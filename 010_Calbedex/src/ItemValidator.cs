/*
 * Defines a validator for AssetEntry2 whose nested RuleDelegates class supplies the parts of its
 * rules: registering AssetEntryValidator, producing message texts, and testing names and
 * specifications.
 */
using System;
using FluentValidation;
using FluentValidation.Validators;

internal sealed class ItemValidator : ValidatorBase<AssetEntry2>
{
	[Serializable]
	private sealed class RuleDelegates
	{
		public static readonly RuleDelegates Instance = new RuleDelegates();

		public static Action<PolymorphicValidator<AssetEntry2, AssetEntry2>> ConfigureValidator;

		public static Func<AssetEntry2, string> TitleSelector;

		public static Func<AssetEntry2, string> NameSelector;

		public static Func<string, bool> NameIsValid;

		public static Func<AssetEntry2, bool> HasSpecificationPredicate;

		public static Func<AssetEntry2, string> SpecificationNameSelector;

		internal void AddRules(PolymorphicValidator<AssetEntry2, AssetEntry2> validator)
		{
			// Registers AssetEntryValidator for the AssetEntry2 type and passes an empty array of
			// rule-set names.
			validator.Add<AssetEntry2>(new AssetEntryValidator(), Array.Empty<string>());
		}

		/// <summary>
		/// SelectTitle and SelectName ignore the entry and return the same message text.
		/// </summary>
		internal string SelectTitle(AssetEntry2 entry)
		{
			return Messages.Message194142564.GetText();
		}

		internal string SelectName(AssetEntry2 entry)
		{
			return Messages.Message194142564.GetText();
		}

		internal bool IsValidName(string name)
		{
			// A name passes only when StringChecks.IsBlank reports that it is not blank.
			return !StringChecks.IsBlank(name);
		}

		internal bool HasSpecification(AssetEntry2 entry)
		{
			return entry.Specification != null;
		}

		internal string GetSpecificationName(AssetEntry2 entry)
		{
			// Builds a message from the entry's name and specification; HasSpecification is the
			// separate test for a non-null Specification.
			return Messages.CreateWithTwoTextsFifth(entry.Name, entry.Specification).GetText();
		}
	}
}
