/*
 * Sets up dependency loading for the current AppDomain. It first attaches a handler that logs each
 * non-dynamic assembly load. It then reads assembly-identities.json from the executing assembly's
 * directory and turns it into a map keyed by simple name. If the map has entries, it registers an
 * AssemblyResolve handler that loads the matching DLL from that same directory. RegisterResolver
 * is reached only through InitializeAssemblyLoading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

internal static class AssemblyLoader
{
    public static void InitializeAssemblyLoading()
    {
        AppDomain currentDomain = AppDomain.CurrentDomain;
        // Every exception inside the load logger is swallowed, so a logging failure cannot
        // interrupt an assembly load.
        AssemblyLoadEventHandler handler = (sender, args) =>
        {
            try
            {
                if (args.LoadedAssembly != null)
                {
                    AssemblyName loadedName = args.LoadedAssembly.GetName();
                    // Dynamic assemblies are skipped because reading Location on them throws.
                    if (loadedName != null && !args.LoadedAssembly.IsDynamic)
                    {
                        Logger.LogDebug(string.Format("Assembly loaded: {0}, Version={1}, Location={2}",
                            loadedName.Name, loadedName.Version, args.LoadedAssembly.Location), null);
                    }
                }
            }
            catch
            {
            }
        };

        // The load logger is attached before the map is read, so it stays active even when an
        // early return below leaves no resolver registered.
        currentDomain.AssemblyLoad += handler;
        try
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(dir))
            {
                Logger.LogFatal("Unable to determine plugin directory", null);
                return;
            }

            string json = Path.Combine(dir, "assembly-identities.json");
            if (string.IsNullOrEmpty(json))
            {
                Logger.LogFatal("Unable to determine path to assembly-identities.json", null);
                return;
            }

            string jsonContent = ConfigReader.SafeReadAllText(json);
            if (string.IsNullOrEmpty(jsonContent))
            {
                Logger.LogFatal("assembly-identities.json not found or empty at: " + json, null);
                return;
            }

            Dictionary<string, BindingInfo> identityMap = AssemblyBindingReader.ReadBindings(jsonContent);
            // With an empty map no resolver is added, and failed loads fall back to the runtime's
            // normal error.
            if (identityMap.Any())
            {
                RegisterResolver(identityMap);
            }
        }
        catch (Exception exception)
        {
            Logger.LogFatal("Failed to initialize dependency resolver", exception);
        }
    }

    private static void RegisterResolver(Dictionary<string, BindingInfo> identityMap)
    {
        try
        {
            // The lambda captures identityMap, so each later resolve request reuses the same map.
            // Each call adds another handler.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                Assembly assembly = null;
                AssemblyName requested = new AssemblyName(args.Name);
                // Only the simple name is looked up, so requests for Foo 1.0 and Foo 2.0 hit the
                // same entry.
                if (!identityMap.TryGetValue(requested.Name, out BindingInfo value))
                {
                    Logger.LogError("AssemblyResolve: no mapping for requested assembly: " + requested?.Name + " (not in assembly-identities.json)", null);
                    return null;
                }

                try
                {
                    Logger.LogError(string.Format("AssemblyResolve: request={0} {1}, mappedVersion={2}", requested?.Name, requested?.Version, (value != null) ? value.Version : null), null);
                    requested.Version = value.Version;
                    // Parsing the throwaway display name "X, PublicKeyToken=..." converts the hex
                    // token string into the byte array that SetPublicKeyToken expects.
                    requested.SetPublicKeyToken(new AssemblyName("X, PublicKeyToken=" + value.PublicKeyToken).GetPublicKeyToken());
                    requested.CultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                    string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (string.IsNullOrWhiteSpace(dir))
                    {
                        throw new FileNotFoundException("Unable to determine executing assembly directory");
                    }

                    // The path is the plugin directory plus the simple name plus ".dll". LoadFrom
                    // takes only this path, so the rewritten version and token appear only in the
                    // log below.
                    Assembly result = Assembly.LoadFrom(Path.Combine(dir, requested.Name) + ".dll");
                    Logger.LogDebug(string.Format("AssemblyResolve: resolved {0} version {1}", args.Name, requested.Version), null);
                    assembly = result;
                }
                catch (Exception innerException)
                {
                    // Any failure returns null, and the runtime then raises its usual load
                    // exception.
                    Logger.LogFatal(string.Format("AssemblyResolve: failed to resolve {0} from mapped version {1}", requested.Name, value?.Version), innerException);
                    assembly = null;
                }

                return assembly;
            };
        }
        catch (Exception ex)
        {
            Logger.LogFatal("Error wiring AssemblyResolve handler", ex);
        }
    }
}
