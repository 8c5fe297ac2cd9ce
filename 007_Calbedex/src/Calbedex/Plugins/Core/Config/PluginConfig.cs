using Autodesk.Navisworks.Api;
using System;
using System.IO;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Utility;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using System.Linq;
using System.Net.Http;

namespace Calbedex.Plugins.Core.Config
{
    [ComVisible(true)]
    [Serializable]
    public sealed class PluginConfig
    {
        /// <summary>
        /// All state is static. A single config is shared by the whole process and is replaced on
        /// every ReadConfig.
        /// </summary>
        private static PluginConfig _currentConfig;

        private static DateTime _lastUpdated;
        private static string _lastEnvironment;
        private static bool _hasEnvironmentBeenSet = false;
        public bool EnableIFCExport = false;
        public bool EnableSDS = true;
        public bool UseNewUpload = false;
        private const string PLUGIN_CONFIG_FILENAME = "PluginsConfig-v2.xml";

        private PluginConfig() { }


        /// <summary>
        /// Queries cached config for the given property, in case it has changed since the last update config.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="propertyExpression">Expression for finding the given property that should be queried.</param>
        /// <returns>The value of the given property.</returns>
        public static T GetProperty<T>(Expression<Func<PluginConfig, T>> propertyExpression)
        {
            // ReadConfig must run first so that _lastEnvironment is set. Otherwise UpdateConfig
            // would reload with a null environment.
            if (!CanConfigBeQueriedForProperties())
            {
                throw new InvalidOperationException("Config properties can only be queried once, after ReadConfig(string environment) has been executed at least once to ensure the correct environment has been loaded.");
            }

            // Reload config in case the config has changed since the last update.
            if (HasConfigExpired())
            {
                // Reloads with the last environment and replaces _currentConfig, so values read
                // before and after this call may differ.
                UpdateConfig();
            }

            // Get and return the property
            try
            {
                // The expression is compiled on every call, which makes each query a
                // compile-and-invoke. Any exception thrown by the property access is logged and
                // turned into default(T).
                T value = propertyExpression.Compile().Invoke(_currentConfig);
                return value;
            }
            catch (Exception e)
            {
                PluginDebugWindow.Instance.Debug($"Config: Unable to get property {propertyExpression.GetType().Name} using the given expression, returning default value {default(T)}.", e);
                return default(T);
            }
        }

        public static bool GenerateConfigFile(string outputPath)
        {
            string pluginFolder = null;
            try
            {
                // Ensure output folder exists
                pluginFolder = outputPath;
                if (Directory.Exists(pluginFolder) == false)
                    Directory.CreateDirectory(pluginFolder);

                // Create output for config on the given path.
                string outputFile = Path.Combine(outputPath, PLUGIN_CONFIG_FILENAME);

                // Generate the default config XML file.
                XMLSerializer serializer = new XMLSerializer();
                // The default values come from the field initializers of a new instance.
                PluginConfig plugin = new PluginConfig();
                var pluginXML = serializer.Serialize(plugin);

                // Save xml file
                using (var fs = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // FileMode.Create overwrites any existing config at this path.
                    pluginXML.Save(fs);
                }

                return true;
            }
            catch (Exception e)
            {
                PluginDebugWindow.Instance.Debug("Unable to generate config file for Calbedex Navisworks plugin at directory: " + outputPath + ", message: " + e.Message, e);
            }

            return false;
        }

        private static void UpdateConfig()
        {
            ReadConfig(_lastEnvironment);
        }

        public static void ReadConfig(string environment)
        { 
            PluginDebugWindow.Instance.Debug($"Config: Reading config for environment: {environment}"); 

            // Starts from a fresh default instance so that values from a previous environment
            // never carry over when LoadConfig fails and the defaults are kept.
            _currentConfig = new PluginConfig();

            // Ensure local config exists
            EnsureLocalConfigExistsOnPath();

            // Load environment specific config from AWS cloud
            if (environment != "Local" && environment != "GoogleCloud")
            {
                // Runs before LoadConfig so that a successful download overwrites the local file
                // and is read in the same call. On any failure the existing local file is loaded
                // instead.
                DownloadLatestConfigFromAWS(environment);
            }

            // Load the saved config XML
            LoadConfig();

            // Timestamp and environment are set even when the download or load failed, so a
            // failure is not retried until the next expiry.
            _lastUpdated = DateTime.Now;
            _lastEnvironment = environment;
            // From here on GetProperty is allowed. The flag is never reset.
            _hasEnvironmentBeenSet = true;
        }

        private static string GetConfigFilePath()
        {
            return Path.Combine(PathHelper.GetPluginFolderPath(), PLUGIN_CONFIG_FILENAME);
        }

        private static void DownloadLatestConfigFromAWS(string environment)
        {
            // Right now, the SDS config is the only AWS config, so we download it hardcoded.
            // If more configs are added, this should download dynamically based on the environment instead.

            if (string.IsNullOrEmpty(environment))
            {
                PluginDebugWindow.Instance.Debug($"Aborting AWS config download: Environment does not exist in plugin");
                return;
            }

            // Disposed after each download, so a new client is created every time the config is
            // refreshed.
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    // AWS URL for config file
                    string url = string.Format(UrlHelper.GetAWSConfigPath(), environment, PLUGIN_CONFIG_FILENAME);

                    // Download the file
                    HttpResponseMessage response = client.GetAsync(url).Result;
                    response.EnsureSuccessStatusCode();

                    long? contentLength = response.Content.Headers.ContentLength;
                    // A null length (no header, e.g. chunked responses) is not treated as empty
                    // and still gets written to disk. Only an explicit zero length aborts.
                    if (contentLength == 0)
                    {
                        PluginDebugWindow.Instance.Debug($"Aborting AWS config download: File from {url} is empty");
                        return;
                    }

                    // Save to the correct location on the disk
                    string outputFile = GetConfigFilePath();

                    using (var contentStream = response.Content.ReadAsStreamAsync().Result)
                    using (var fileStream = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        contentStream.CopyTo(fileStream);
                    }

                    PluginDebugWindow.Instance.Debug("Downloaded config file from AWS");
                }
                catch (HttpRequestException hre)
                {
                    PluginDebugWindow.Instance.Debug("Failed to download config file: " + hre.Message, hre);
                }
                catch (Exception ex)
                {
                    PluginDebugWindow.Instance.Debug("An error occurred while downloading the config file: " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Ensures that a valid config file exists on the given path. If the file does not exist, the method will attempt to generate one.
        /// </summary>
        private static void EnsureLocalConfigExistsOnPath()
        {
            // Try to generate the config file if it doesn't exist.
            // Otherwise, continue with an error if the generation failed.
            if(!File.Exists(GetConfigFilePath()) && !GenerateConfigFile(PathHelper.GetPluginFolderPath()))
            {
                PluginDebugWindow.Instance.Debug($"No config file found, generated a new one with default values.");
            }
        }

        private static void LoadConfig()
        {
            // Load plugin XML config
            try
            {
                XMLSerializer serializer = new XMLSerializer();
                using (FileStream fs = new FileStream(GetConfigFilePath(), FileMode.Open))
                {
                    XDocument pluginXML = XDocument.Load(fs);
                    // Fills the existing _currentConfig in place, so fields missing from the XML
                    // keep their default values.
                    serializer.Deserialize(pluginXML.Root, _currentConfig);
                }

                // Log the loaded values
                string configValues = PathHelper.DescribeConfig(_currentConfig);
                PluginDebugWindow.Instance.Debug("Config: " + configValues);
            }
            catch (Exception ex)
            {
                PluginDebugWindow.Instance.Debug("Failed to read configuration: " + ex.Message + ". Using default settings.", ex);
                // Discards anything partially deserialized and falls back to the defaults.
                _currentConfig = new PluginConfig();
            }
        }

        private static bool CanConfigExpire()
        {
            // Local config should never expire - Dev save and test your config changes locally.
            return _lastEnvironment == "Local" ? false : true;
        }

        private static bool HasConfigExpired()
        {
            DateTime timeNow = DateTime.Now;
            // The config counts as expired once it is more than one day old. For example, loaded
            // at 09:00 Monday, it expires on the first query after 09:00 Tuesday.
            DateTime expires = timeNow.AddDays(-1);

            // Only checked lazily from GetProperty. Nothing reloads the config in the background.
            return CanConfigExpire() && _lastUpdated < expires;
        }

        private static bool CanConfigBeQueriedForProperties()
        {
            return _hasEnvironmentBeenSet;
        }
    }
}
