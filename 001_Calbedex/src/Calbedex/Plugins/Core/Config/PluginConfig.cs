/*
 * Holds one process-wide cached set of plugin flags, read from an XML file in the plugin config
 * directory. ReadConfig must run first: it replaces the cache with a fresh default, writes a
 * default file if none exists, and for environments other than "Local" and "Development"
 * overwrites that file with a downloaded copy before deserializing it. GetProperty reads a flag
 * from the cached instance and first re-runs ReadConfig with the remembered environment once the
 * cache is more than a day old. Failures while downloading, loading or reading a flag are logged
 * and fall back to defaults instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Net.Http;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace Calbedex.Plugins.Core.Config
{
    [Serializable]
    [ComVisible(true)]
    public sealed class PluginConfig
    {
        /// <summary>
        /// One name is shared by the generated default file, the downloaded copy, the file
        /// LoadConfig reads and the remote path.
        /// </summary>
        private const string PLUGIN_CONFIG_FILENAME = "PluginsConfig-v2.xml";

        /// <summary>
        /// GetProperty reads this instance; ReadConfig replaces it with a fresh default, and
        /// LoadConfig replaces it again if loading fails.
        /// </summary>
        private static PluginConfig _currentConfig;
        private static DateTime _lastUpdated;
        /// <summary>
        /// UpdateConfig reuses this environment when the cache expires, and CanConfigExpire checks
        /// it.
        /// </summary>
        private static string _lastEnvironment;
        /// <summary>
        /// Set only at the end of ReadConfig; GetProperty throws until then.
        /// </summary>
        private static bool _hasEnvironmentBeenSet;
        
        /// <summary>
        /// Public fields that the Serializer fills from XML; their initial values are what a new
        /// instance carries.
        /// </summary>
        public bool EnableIFCExport;
        public bool UseNewUpload;
        public bool EnableSDS = true;

        private PluginConfig() { }

        /// <summary>
        /// Compiles the selector on every call and runs it on the cached instance, e.g.
        /// GetProperty(c =&gt; c.EnableSDS). If the selector throws, the error is logged and
        /// default(T) is returned, which is false for a bool flag.
        /// </summary>
        public static T GetProperty<T>(Expression<System.Func<PluginConfig, T>> propertyExpression)
        {
            if (!CanConfigBeQueriedForProperties())
            {
                throw new InvalidOperationException("Cannot load a config for the application before a load method is called");
            }
            // An expired cache is reloaded synchronously before reading, and this can include the
            // network download.
            if (HasConfigExpired())
            {
                UpdateConfig();
            }
            try
            {
                return propertyExpression.Compile().Invoke(_currentConfig);
            }
            catch (Exception ex)
            {
                Log.Error($"Plugin Config: Failed to retrieve the '{nameof(propertyExpression)}' property from the cached config. Defaulting the property value to '{(T)default}'.", ex);
                return (T)default;
            }
        }

        /// <summary>
        /// outputPath is treated as a directory: the file name is appended below, and outputPath
        /// itself is what gets created beforehand.
        /// </summary>
        public static bool GenerateConfigFile(string outputPath)
        {
            try
            {
                // The directory itself is created first, so the file write below has somewhere to
                // go.
                var directoryName = outputPath;
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                var MemberValueFilePath = Path.Combine(outputPath, PLUGIN_CONFIG_FILENAME);
                Serializer Serializer = new Serializer();
                // A new instance is serialized, so the file holds the initial field values and not
                // the cached config.
                PluginConfig DUPluginConfig = new PluginConfig();
                XElement oDoc = Serializer.Serialize(DUPluginConfig);

                using (var MemberValueStream =
                    new FileStream(MemberValueFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    oDoc.Save(MemberValueStream);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false so that EnsureLocalConfigExistsOnPath
                // can log a warning instead of throwing.
                Log.Error($"Plugin Config: Failed to save config file to the path '{outputPath}'. Reason: " + ex.Message, ex);
            }

            return false;
        }

        private static void UpdateConfig()
        {
            // A full re-read, which also resets the one-day timer.
            ReadConfig(_lastEnvironment);
        }

        /// <summary>
        /// The order matters: a local file is ensured first, so a skipped or failed download still
        /// leaves something to load. "Staging" would trigger a download, while "Local" and
        /// "Development" use only the local file; null reaches the download method, which logs and
        /// returns.
        /// </summary>
        public static void ReadConfig(string environment)
        {
            Log.Info("Plugin Config: Reading the plugin from the environment: " + environment);

            _currentConfig = new PluginConfig();
            EnsureLocalConfigExistsOnPath();

            if (environment != "Local")
            {
                if (environment != "Development")
                {
                    DownloadLatestConfigFromAWS(environment);
                }
            }
            LoadConfig();

            // Stamped after loading, so the one-day window starts when the read ends.
            _lastUpdated = DateTime.Now;
            _lastEnvironment = environment;
            _hasEnvironmentBeenSet = true;
        }

        private static string GetConfigFilePath()
        {
            return Path.Combine(Configuration.GetPluginConfigPath(), PLUGIN_CONFIG_FILENAME);
        }

        private static void DownloadLatestConfigFromAWS(string environment)
        {
            if (string.IsNullOrEmpty(environment))
            {
                Log.Warning("Plugin Config: Current environment is unset and cannot provide a URL for a remote config.");
                return;
            }

            // Blocking on .Result wraps a failed request in an AggregateException, which reaches
            // the general handler; EnsureSuccessStatusCode throws its HttpRequestException
            // directly.
            using (var client = new HttpClient())
            {
                try
                {
                    string url = $"https://s3.amazonaws.com/autodeskplugincdn/{environment}/{PLUGIN_CONFIG_FILENAME}";
                    HttpResponseMessage InputMetadataResponse = client.GetAsync(url).Result;
                    InputMetadataResponse.EnsureSuccessStatusCode();
                    long? contentLength = InputMetadataResponse.Content.Headers.ContentLength;
                    // An unknown length is null, not 0, so the copy goes ahead; only an explicit
                    // zero length keeps the local file.
                    if (contentLength == 0)
                    {
                        Log.Warning("Plugin Config: File located at '" + url + "' was acquired but had no content. Skipping writing updated config file and using the locally stored config.");
                        return;
                    }

                    var savePath = GetConfigFilePath();

                    using (Stream inputStream = InputMetadataResponse.Content.ReadAsStreamAsync().Result)
                    using (Stream outputStream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        inputStream.CopyTo(outputStream);
                    }
                    Log.Info("Plugin Config: Writing updated config file to the local credentials folder. Fetching the updated config from the network.");
                    return;
                }
                catch (HttpRequestException hre)
                {
                    Log.Warning("Could not download config file from URL. Using local config file instead. Error: " + hre.Message, hre);
                    return;
                }
                catch (System.Exception ex)
                {
                    Log.Error("Unable to fetch latest config file from Calbedex NAWS. Plugin might not work as expected. Error: " + ex.Message, ex);
                    return;
                }
            }
        }

        private static void EnsureLocalConfigExistsOnPath()
        {
            // An existing file is never replaced here, only a missing one.
            if (!File.Exists(GetConfigFilePath()))
            {
                if (!GenerateConfigFile(Configuration.GetPluginConfigPath()))
                {
                    Log.Warning("Plugin Config: Failed to save config file to the local storage directory");
                }
            }
        }

        /// <summary>
        /// On any failure, such as a missing file or malformed XML, the cache is reset to a new
        /// default, so _currentConfig is non-null when this returns.
        /// </summary>
        private static void LoadConfig()
        {
            try
            {
                var configFilePath = GetConfigFilePath();
                Serializer Serializer = new Serializer();
                using (var fileStream = new FileStream(configFilePath, FileMode.Open))
                {
                    Serializer.Deserialize(XDocument.Load(fileStream).Root, _currentConfig);
                }
                var configJSon = Configuration.ToJson(_currentConfig);
                Log.Info("Plugin Config: Plugin config file was loaded with the following config:" + configJSon);
            }
            catch (Exception ex)
            {
                Log.Error("Plugin Config: Unable to load the locally stored plugin config. Error: " + ex.Message + ". Using the default config instead.", ex);
                _currentConfig = new PluginConfig();
            }
        }

        private static bool CanConfigExpire()
        {
            // Local configs never expire, so GetProperty never re-reads them.
            if (_lastEnvironment == "Local")
            {
                return false;
            }
            return true;
        }

        private static bool HasConfigExpired()
        {
            DateTime now = DateTime.Now;
            // If _lastUpdated is 25 hours old it lies before this cutoff and counts as expired; at
            // 23 hours it does not.
            DateTime expiredTime = now.AddDays(-1);
            return CanConfigExpire() && _lastUpdated < expiredTime;
        }

        private static bool CanConfigBeQueriedForProperties()
        {
            return _hasEnvironmentBeenSet;
        }
    }
}
