/*
 * Adds a FluentValidation custom check for PluginWeb_File values. For each file property it finds
 * the project rule whose definition id equals the property's PropertyDefinitionMasterID, and it
 * skips properties with no match. If that rule's ValidateRequired check fails, the check adds a
 * validation failure and writes a fatal log entry. The ApplicationContext is stored when the rule
 * is built, and the project's rules are read from it during each validation.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

internal static class PluginFileValidationExtensions
{
    public static IRuleBuilderOptionsConditions<T, PluginWeb_File> WithPropertyValidation<T>( this IRuleBuilder<T, PluginWeb_File> ruleBuilder, ApplicationContext context )
    {
        FileRuleSet<T> ruleSet = new FileRuleSet<T>();
        ruleSet.rules = context;
        return ruleBuilder.Custom( ruleSet.ValidateFile );
    }

    private sealed class PropertyMatcher<T>
    {
        public PluginWeb_Property Property;

        internal bool MatchesDefinition( FileRuleBase rule )
        {
            return rule.GetDefinitionId() == Property.PropertyDefinitionMasterID;
        }
    }

    private sealed class FileRuleSet<T>
    {
        public ApplicationContext rules;

        internal void ValidateFile( PluginWeb_File file, ValidationContext<T> context )
        {
            foreach ( PluginWeb_Property property in file.Properties )
            {
                PropertyMatcher<T> matcher = new PropertyMatcher<T>();
                matcher.Property = property;
                // Rules are fetched again for each property, and Find gives one rule or null.
                FileRuleBase rule = rules.GetProject().Rules.Find( matcher.MatchesDefinition );
                if ( rule == null )
                {
                    continue;
                }
                string error;
                if ( !rule.ValidateRequired( file, matcher.Property, out error ) )
                {
                    // The failure message carries the file's NativeFileGuid, the definition id,
                    // the property name and the error text.
                    context.AddFailure( string.Format( StringResolver.ResolveString( 194180849 ), file.NativeFileGuid, matcher.Property?.PropertyDefinitionMasterID, matcher.Property?.PropertyName, error ) );
                    Logger.LogFatal( StringResolver.ResolveString( 194180760 ) + file.NativeCadName + StringResolver.ResolveString( 194180792 ) + matcher.Property?.PropertyName + StringResolver.ResolveString( 194180775 ) + error, null );
                }
            }
        }
    }
}
