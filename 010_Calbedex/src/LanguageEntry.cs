/*
 * API response carrying a language id, its value and a translation dictionary.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class LanguageEntry : ApiResponse {
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
