/*
 * Deserializes a configuration XML string into a Root object and collects, per assembly name, the
 * public key token and redirect target version of each dependent assembly entry. Entries without a
 * name, token or new version are skipped. When a name repeats, a warning is logged and the higher
 * version wins. Any exception is logged as fatal and the dictionary built so far is returned,
 * which may be partial or empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Calbedex.Plugins.Core.Shared.AssemblyConfig;

/// <summary>
/// Reads assembly binding redirects from configuration XML.
/// </summary>
internal static class AssemblyBindingReader
{
    public static Dictionary<string, BindingInfo> ReadBindings(string xmlString)
    {
        var dict = new Dictionary<string, BindingInfo>();

        try
        {
            using var stringReader = new StringReader(xmlString);
            var root = (Root)new XmlSerializer(typeof(Root)).Deserialize(stringReader);

            var configurations = root.Configuration;

            // Configurations that are null or have no runtime section or binding list are dropped
            // before flattening.
            var configsWithBindings = configurations.Where(config => config?.Runtime?.AssemblyBindings != null);
            var assemblyBindings = configsWithBindings.SelectMany(config => config?.Runtime?.AssemblyBindings).ToList();

            foreach (var assemblyBinding in assemblyBindings)
            {
                foreach (var dependentAssembly in assemblyBinding.DependentAssembly)
                {
                    if (dependentAssembly?.AssemblyIdentity is null)
                    {
                        continue;
                    }

                    var name = dependentAssembly.AssemblyIdentity?.Name;
                    var token = dependentAssembly.AssemblyIdentity?.PublicKeyToken;
                    // A malformed version string such as "1.x" makes the Version constructor
                    // throw, which ends the whole read through the catch below rather than
                    // skipping just this entry.
                    var version =
                        !string.IsNullOrEmpty(dependentAssembly.BindingRedirect?.NewVersion)
                            ? new Version(dependentAssembly.BindingRedirect.NewVersion)
                            : null;

                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(token) || version == null)
                    {
                        continue;
                    }

                    if (dict.ContainsKey(name))
                    {
                        Logger.LogWarning(StringResolver.ResolveString(194146568) + name + StringResolver.ResolveString(194146519), null);
                        if (dict[name].Version < version)
                        {
                            dict[name] = new BindingInfo(token, version);
                        }
                    }
                    else
                    {
                        Logger.LogError(string.Format(StringResolver.ResolveString(194146504), name, version), null);
                        dict.Add(name, new BindingInfo(token, version));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194146448), ex);
        }

        return dict;
    }
}
