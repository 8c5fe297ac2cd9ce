/*
 * Routes FluentValidation message lookups through Localizer.Translate. Install sets an instance as
 * the global language manager and enables it; GetString ignores its culture argument.
 */
using System.Globalization;
using FluentValidation.Resources;

internal sealed class FluentLanguageManager : ILanguageManager
{
    private bool enabled;
    private CultureInfo culture;

    public static void Install()
    {
        global::FluentValidation.ValidatorOptions.Global.LanguageManager = new FluentLanguageManager();
        global::FluentValidation.ValidatorOptions.Global.LanguageManager.Enabled = true;
    }

    public bool Enabled { get => enabled; set => enabled = value; }
    public CultureInfo Culture { get => culture; set => culture = value; }

    public string GetString(string key, CultureInfo culture = null)
    {
        // When disabled, the key itself is returned untranslated.
        if (!Enabled)
            return key;
        return Localizer.Translate(key);
    }
}
