using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;

internal sealed class Localizer
    {
        public delegate void LanguageChangedHandler(NamedPair table);

        private static LanguageChangedHandler resourcesChanged;

        public static IKeyedRegistry host = new DefaultResourceHost();
        public static IStringValue languageProvider = new DefaultLanguageProvider();

        private static string currentLocalizationFullPath = null;

        public static NamedPair CurrentTable = null;
        private static Dictionary<string, string> currentSourceDict = null;

        private static string lastRequestedFolderPath = null;
        private static Func<string, string, NamedPair> currentLocalizationSpecProvider = null;

        /// <summary>
        /// Lock-free subscription: the combined delegate is only stored if no other thread changed
        /// the field meanwhile; otherwise it retries with the newer value. Two threads adding at
        /// once therefore both end up subscribed.
        /// </summary>
        public static void AddChangedHandler(LanguageChangedHandler newHandler)
        {
            LanguageChangedHandler oldHandler;
            LanguageChangedHandler currentHandler = resourcesChanged;
            do
            {
                oldHandler = currentHandler;
                LanguageChangedHandler newHandlerA = (LanguageChangedHandler)Delegate.Combine(oldHandler, newHandler);
                currentHandler = System.Threading.Interlocked.CompareExchange(ref resourcesChanged, newHandlerA, oldHandler);
            } while (currentHandler != oldHandler);
        }

        /// <summary>
        /// Mirror of AddChangedHandler using Delegate.Remove; removing a handler that was never
        /// added leaves the list unchanged.
        /// </summary>
        public static void RemoveChangedHandler(LanguageChangedHandler newHandler)
        {
            LanguageChangedHandler oldHandler;
            LanguageChangedHandler currentHandler = resourcesChanged;
            do
            {
                oldHandler = currentHandler;
                LanguageChangedHandler newHandlerA = (LanguageChangedHandler)Delegate.Remove(oldHandler, newHandler);
                currentHandler = System.Threading.Interlocked.CompareExchange(ref resourcesChanged, newHandlerA, oldHandler);
            } while (currentHandler != oldHandler);
        }
        
        /// <summary>
        /// The spec provider is stored before the lookup because TryGetLocalizationSpec passes it
        /// to FindOrAdd. Listeners are notified even when the table did not change.
        /// </summary>
        public static void ChangeLocale(string localizationFullPath, string languageCode, string defaultLanguageCode, Func<string, string, NamedPair> localizationSpecProvider, bool force)
        {
            currentLocalizationSpecProvider = localizationSpecProvider;
            host.SetDefaultName(defaultLanguageCode);
            if (string.IsNullOrEmpty(languageCode) == false)
            {
                languageProvider.SetValue(languageCode);
            }
            NamedPair spec = TryGetLocalizationSpec(localizationFullPath);
            Update(spec, force);
            // The language value is overwritten with the name of the table actually chosen, which
            // may differ from the requested code after fallback.
            if (spec != null)
            {
                languageProvider.SetValue(spec.Name);
            }
            resourcesChanged?.Invoke(CurrentTable);
        }

        public static void SetLocale(string languageCode, string defaultLanguageCode, bool force)
        {
            host.SetDefaultName(defaultLanguageCode);
            if (string.IsNullOrEmpty(languageCode) == false)
            {
                languageProvider.SetValue(languageCode);
            }
            NamedPair spec = host.Find(languageCode);
            // An unknown language keeps the loaded table: only when nothing is loaded yet may a
            // null spec clear the state.
            if (CurrentTable != null && spec == null)
            {
                return;
            }
            Update(spec, force);
            if (spec != null)
            {
                languageProvider.SetValue(spec.Name);
            }
            resourcesChanged?.Invoke(CurrentTable);
        }

        /// <summary>
        /// Lookups run only on first load or when the path differs from the last request; a
        /// repeated path with a table loaded gives null here and then falls back to the current
        /// table.
        /// </summary>
        private static NamedPair TryGetLocalizationSpec(string localizationFullPath)
        {
            NamedPair spec = null;

            if (localizationFullPath == null)
            {
                if (CurrentTable == null || localizationFullPath != lastRequestedFolderPath)
                {
                    spec = host.Find(languageProvider.GetValue());
                    lastRequestedFolderPath = localizationFullPath;
                }
            }
            else if (CurrentTable == null || localizationFullPath != lastRequestedFolderPath)
            {
                // A folder-specific table comes first; if FindOrAdd gives null, a table already
                // held by the host for the language is used.
                spec = host.FindOrAdd(localizationFullPath, languageProvider.GetValue(), currentLocalizationSpecProvider) ??
                              host.Find(languageProvider.GetValue());
                lastRequestedFolderPath = localizationFullPath;
            }

            // If new files are not found use old fallback resources.
            if (spec == null && CurrentTable != null)
            {
                return CurrentTable;
            }

            return spec;
        }

        public static NamedPair GetCurrentTable()
        {
            return CurrentTable;
        }

        /// <summary>
        /// A null spec clears all translation state, so Translate then returns keys unchanged.
        /// </summary>
        private static void Update(NamedPair spec, bool force)
        {
            // Reset source if spec is null
            if (spec == null)
            {
                CurrentTable = null;
                currentLocalizationFullPath = null;
                currentSourceDict = null;
                return;
            }

            string specFilePath = host.GetKey(spec);

            // Remember old spec if it is found and compare to the new one, and apply spec only if there are new changes
            if (CurrentTable != null && currentLocalizationFullPath != null)
            {
                // The same file path is not parsed again unless force is set.
                if (currentLocalizationFullPath.Equals(specFilePath) && !force)
                {
                    return;
                }
            }

            // Remember, that spec was changed
            CurrentTable = spec;

            // Spec Path
            currentLocalizationFullPath = specFilePath;

            // Build local dictionary from spec source
            currentSourceDict = new Dictionary<string, string>();
            // Each non-empty line is key, tab, value; text after a second tab is dropped, lines
            // without a tab are skipped, and a repeated key keeps its last value.
            string[] sourceLines = spec.Value.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach(string sourceLine in sourceLines)
            {
                string[] lineSplitted = sourceLine.Split('\t');
                if (lineSplitted.Length >= 2)
                {
                    currentSourceDict[lineSplitted[0]] = lineSplitted[1];
                }
            }
        }

        public static string Translate(string target)
        {
            return Translate(target, new Object[]{});
        }

        /// <summary>
        /// Missing keys fall back to the key itself as the format string. Any formatting failure is
        /// reported to the host and the raw key is returned, so callers never get an exception.
        /// </summary>
        public static string Translate(string target, Object[] args)
        {
            string resource;
            try
            {
                if (target == string.Empty)
                {
                    return string.Empty;
                }

                if (currentSourceDict == null)
                {
                    resource = target;
                }
                else if (currentSourceDict.ContainsKey(target) == false)
                {
                    resource = target;
                }
                else
                {
                    resource = currentSourceDict[target];
                }

                resource = resource.Replace(StringResolver.ResolveString(194146941), StringResolver.ResolveString(194123179));

                return string.Format(resource, args);
            }
            catch (Exception ex)
            {
                host.Error(StringResolver.ResolveString(194219455) + target + StringResolver.ResolveString(194123554), ex);
                return target;
            }
        }

        /// <summary>
        /// Equality with the input is taken as a missing translation; a translation identical to
        /// its key also goes to the fallback format.
        /// </summary>
        public static string TranslateOrFormat(string resource, string resourceKeyFormat, object[] args)
        {
            string result = Translate(resource, args);

            if (result == resource)
            {
                return string.Format(resourceKeyFormat, args);
            }

            return result;
        }

        public static void SetErrorHandler(Action<string, Exception> errorHandler)
        {
            host.Error = errorHandler;
        }

        public static void AddMessageHandler(Action<string> logHandler)
        {
            host.SetLogWriter(logHandler);
        }

        /// <summary>
        /// False whenever no table is loaded.
        /// </summary>
        public static bool HasKey(string target)
        {
            if (currentSourceDict == null)
            {
                return false;
            }

            return currentSourceDict.ContainsKey(target);
        }
    }
