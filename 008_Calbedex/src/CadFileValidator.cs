/*
 * Decides whether a list of PluginWeb_File entries holds a model file that carries a native CAD
 * name, and keeps a nested cache of delegates and small helpers used around polymorphic
 * validators. HasNativeCadModel looks only at the first entry whose FileAssetType is
 * ModelType.Model, and succeeds only if that entry's NativeCadName is non-empty. The predicate is
 * built on first use and stored in a static field of ValidatorCache, so later calls reuse it. The
 * cache's static fields start null and are filled only by code that checks them.
 */
using System;
using System.Collections.Generic;
using FluentValidation;
using FluentValidation.Validators;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class CadFileValidator : ValidatorBase<Authenticator>
{
	/// <summary>
	/// Find returns the first match, so later model files are never checked. For example,
	/// [non-model file, Model with NativeCadName "", Model with NativeCadName "a.dwg"] gives false.
	/// A null list throws NullReferenceException at Find.
	/// </summary>
	private bool HasNativeCadModel(List<PluginWeb_File> files)
	{
		List<PluginWeb_File> list = files;
		Predicate<PluginWeb_File> match;
        // The predicate holds no state, so two threads that both see null just store equivalent
        // delegates.
        if ((match = ValidatorCache.CachedModelPredicate) == null)
		{
			match = (ValidatorCache.CachedModelPredicate = ((PluginWeb_File pluginWeb_File) => pluginWeb_File.FileAssetType == ModelType.Model));
		}
		PluginWeb_File pluginWeb_File2 = list.Find(match);
		return pluginWeb_File2 != null && !string.IsNullOrEmpty(pluginWeb_File2.NativeCadName);
    }

    /// <summary>
    /// A single shared Instance backs the helper methods that the lazily filled static delegate
    /// fields can point at.
    /// </summary>
    [Serializable]
    private sealed class ValidatorCache
    {
        public static readonly ValidatorCache Instance = new ValidatorCache();

        public static Action<PolymorphicValidator<Authenticator, ModelValidator>> ValidatorAddedAction;

        public static Action<PolymorphicValidator<Authenticator, CadValidator>> ValidatorAddedActionCad;

        public static Predicate<PluginWeb_File> ModelFilePredicate;

        public static Func<List<PluginWeb_File>, bool> ListHasModelFile;

        public static Func<bool, bool> BoolIdentity;

        public static Func<ValidatableItem, bool> ResultIdentity;

        public static Predicate<PluginWeb_File> CachedModelPredicate;

        internal void AddMainValidator(PolymorphicValidator<Authenticator, ModelValidator> validator)
		{
            PolymorphicValidator<Authenticator, ModelValidator> polymorphicValidator = validator;
            // Maps the ModelValidator subtype to a new ModelRuleSet instance. The empty array
            // means no rule set names are attached to that mapping.
            PolymorphicValidator<Authenticator, ModelValidator> polymorphicValidator2 = polymorphicValidator.Add<ModelValidator>(new ModelRuleSet(), Array.Empty<string>());
        }

        internal void AddCadValidator(PolymorphicValidator<Authenticator, CadValidator> validator)
		{
            PolymorphicValidator<Authenticator, CadValidator> polymorphicValidator = validator;
            // Same registration for the CadValidator subtype, using a new CadRuleSet.
            PolymorphicValidator<Authenticator, CadValidator> polymorphicValidator2 = polymorphicValidator.Add<CadValidator>(new CadRuleSet(), Array.Empty<string>());
        }

        /// <summary>
        /// Unlike HasNativeCadModel, this is true when any entry is a model file, whatever its CAD
        /// name. It caches its predicate in ModelFilePredicate, which is separate from
        /// CachedModelPredicate even though the condition is the same.
        /// </summary>
        internal bool ContainsModelFile(List<PluginWeb_File> files)
		{
			List<PluginWeb_File> list = files;
			Predicate<PluginWeb_File> match;
            if ((match = ModelFilePredicate) == null)
			{
				match = (ModelFilePredicate = ((PluginWeb_File pluginWeb_File) => pluginWeb_File.FileAssetType == ModelType.Model));
			}
			return list.Exists(match);
		}

		internal bool PassThroughBool(bool value)
		{
            bool result = value;
            return result;
        }

        internal bool IsValidFile(ValidatableItem item)
		{
            ValidatableItem validatableItem = item;
            // The answer comes entirely from the item's own vfa().
            bool result = validatableItem.vfa();
            return result;
        }
    }
}
