/*
 * Builds a multi-line report of every PluginConfigKey: a resolved header line, then one line per
 * enum member, putting the key and config.GetString for it into a resolved format string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Validation.VersionValidation;

internal static class ConfigReporter
{
    public static string BuildConfigReport(this IPluginConfig config)
    {
        IEnumerable<string> lines = Enum.GetValues(typeof(PluginConfigKey)).Cast<PluginConfigKey>().Select(
            (PluginConfigKey key) => string.Format(StringResolver.ResolveString(194132944), key, config.GetString(key)));
        return StringResolver.ResolveString(194132987) + Environment.NewLine + string.Join(Environment.NewLine, lines);
    }
}
