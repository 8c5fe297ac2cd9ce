/*
 * Holds the plugin feature flags and keeps one shared static instance filled from an XML file in
 * the app data folder. ReadConfig must run before anything else: it resets the shared instance to
 * defaults and writes a default file if none exists. Unless the environment is "LOCAL" or "NONE",
 * it then downloads an environment-specific file over HTTP into that same path, and finally loads
 * the file and records the time and environment. GetProperty throws until ReadConfig has run,
 * re-reads once the data is more than a day old, and evaluates a selector expression against the
 * shared instance. Download and load failures are logged rather than thrown.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Xml.Linq;


namespace Calbedex.Plugins.Core.Config
{
    [Serializable]
    [ComVisible(true)]
    public sealed class PluginConfig
    {
        /// <summary>
        /// These initial values are what GenerateConfigFile writes into a new file, and what
        /// callers get when loading fails.
        /// </summary>
        public bool EnableSDS = true;
        public bool EnableIFCExport = false;
        public bool UseNewUpload = false;

        /// <summary>
        /// The same name is used for the local file and the last part of the download URL, so a
        /// successful download overwrites the local copy in place.
        /// </summary>
        private const string PLUGIN_CONFIG_FILENAME = "PluginsConfig-v2.xml";

        /// <summary>
        /// Replaced by ReadConfig and by LoadConfig on error. GetProperty reads it.
        /// </summary>
        private static PluginConfig _currentConfig;
        /// <summary>
        /// Set at the end of every ReadConfig, whether or not the download or load succeeded, so a
        /// failed refresh is not retried for a day.
        /// </summary>
        private static DateTime _lastUpdated;
        private static string _lastEnvironment;
        /// <summary>
        /// Becomes true only at the end of ReadConfig and never goes back to false.
        /// </summary>
        private static bool _hasEnvironmentBeenSet;

        /// <summary>
        /// Instances can be made only inside this class, so the shared instance and the generated
        /// defaults are the only ones.
        /// </summary>
        private PluginConfig()
        {
        }

        /// <summary>
        /// Example: GetProperty(c =&gt; c.EnableSDS) returns the loaded flag. The expression is
        /// compiled anew on every call. If invoking it throws, the error is logged and default(T)
        /// is returned, for example false for a bool.
        /// </summary>
        public static T GetProperty<T>(Expression<Func<PluginConfig, T>> propertyExpression)
        {
            if (!CanConfigBeQueriedForProperties())
            {
                throw new InvalidOperationException("Please call PluginConfigFactory.GetConfig() before calling PluginConfig.GetConfigProperty()");
            }
            // A refresh reuses the last environment, so it may download again before the value is
            // read.
            if (HasConfigExpired())
            {
                UpdateConfig();
            }

            try
            {
                return propertyExpression.Compile().Invoke(_currentConfig);
            }
            catch (Exception e)
            {
                Logger.GetInstance().Log(string.Format("Error getting value from plugin config indicated by {0}. Returning default value {1}.", "propertyExpression", default(T)), e, false, true);
            }
            return default(T);
        }

        /// <summary>
        /// outputPath is a directory, not a file, and it is created if missing. FileMode.Create
        /// overwrites any existing file with the defaults. Returns true on success, or false after
        /// logging any error.
        /// </summary>
        public static bool GenerateConfigFile(string outputPath)
        {
            try
            {
                // create the path if it doesn't exist
                var outputDirectory = outputPath;
                if (!Directory.Exists(outputDirectory))
                {
                    Directory.CreateDirectory(outputDirectory);
                }

                var xmlPath = Path.Combine(outputPath, PLUGIN_CONFIG_FILENAME);
                var ser = new ConfigSerializer();
                var config = new PluginConfig();
                var element = ser.WriteObjectToXElement(config, null);
                using (FileStream fs = new FileStream(xmlPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    element.Save(fs);
                };
                return true;
            }
            catch (Exception e)
            {
                Logger.GetInstance().Log($"Error generating default plugin config file into {outputPath}. - {e.Message}", e, false, true);
            }
            return false;
        }

        private static void UpdateConfig()
        {
            ReadConfig(_lastEnvironment);
        }

        /// <summary>
        /// The shared instance is reset first so the file is read into fresh defaults. The local
        /// file is ensured before the download so LoadConfig still has a file to read when the
        /// download is skipped or fails.
        /// </summary>
        public static void ReadConfig(string environment)
        {
            Logger.GetInstance().Log($"Reading app config files for environment {environment}", null, false, true);
            _currentConfig = new PluginConfig();
            EnsureLocalConfigExistsOnPath();
            // The comparisons are exact and case-sensitive. Any other value, including null, goes
            // to DownloadLatestConfigFromAWS, which itself skips null or empty values.
            if (environment != "LOCAL")
            {
                if (environment != "NONE")
                {
                    DownloadLatestConfigFromAWS(environment);
                }
            }
            LoadConfig();
            _lastUpdated = DateTime.Now;
            _lastEnvironment = environment;
            _hasEnvironmentBeenSet = true;
        }

        private static string GetConfigFilePath()
        {
            return Path.Combine(PluginDirectories.GetCalbedexAppDataFolder(), PLUGIN_CONFIG_FILENAME);
        }

        /// <summary>
        /// Blocks on .Result for the request and the body. On any failure it logs and returns,
        /// leaving the existing local file untouched.
        /// </summary>
        private static void DownloadLatestConfigFromAWS(string environment)
        {
            if (string.IsNullOrEmpty(environment))
            {
                Logger.GetInstance().Log("Environment is not set. Skipping downloading plugin config from AWS.", null, false, true);
                return;
            }
            using (var httpClient = new HttpClient())
            {
                try
                {
                    var materializeReadUrl = S3KeyBuilder.Build("https://plugin-config.example/{0}/{1}", new string[] { environment, PLUGIN_CONFIG_FILENAME });

                    var response = httpClient.GetAsync(materializeReadUrl).Result;
                    response.EnsureSuccessStatusCode();

                    var contentLength = response.Content.Headers.ContentLength;

                    // A missing Content-Length header gives null, which is not 0, so the download
                    // continues. Only an explicit zero is skipped, which keeps the local file from
                    // being truncated to nothing.
                    if (contentLength == 0)
                    {
                        Logger.GetInstance().Log($"The content of the PATH: {materializeReadUrl} is 0. Download is cancelled!", null, false, true);
                        return;
                    }

                    var outputPath = GetConfigFilePath();

                    // FileMode.Create truncates the local file before the body is copied in.
                    using (Stream contentStream = response.Content.ReadAsStreamAsync().Result,
                          fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        contentStream.CopyTo(fileStream);
                    };
                    Logger.GetInstance().Log("Download plugin config success.", null, false, true);
                }
                catch (HttpRequestException e)
                {
                    Logger.GetInstance().Log($"Could not download plugin config from AWS: - {e.Message}", e, false, true);
                }
                catch (Exception e)
                {
                    Logger.GetInstance().Log($"An unknown error occurred when trying to download plugin config from AWS. - {e.Message}", e, false, true);
                }
            }
        }

        /// <summary>
        /// Only creates the default file when none exists, so an existing or downloaded file is
        /// never reset here.
        /// </summary>
        private static void EnsureLocalConfigExistsOnPath()
        {
            if (!File.Exists(GetConfigFilePath()))
            {
                if (!GenerateConfigFile(PluginDirectories.GetCalbedexAppDataFolder()))
                {
                    Logger.GetInstance().Log("Could not create plugin config file.", null, false, true);
                }
            }
        }

        /// <summary>
        /// On any read or parse error, the shared instance is replaced with fresh defaults, so
        /// partly read values are dropped.
        /// </summary>
        private static void LoadConfig()
        {
            try
            {
                var filePath = GetConfigFilePath();
                var ser = new ConfigSerializer();
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    var xDoc = XDocument.Load(fs);
                    ser.ReadObjectFromXElement(xDoc.Root, _currentConfig, null);
                };
                var config = PluginDirectories.GetConfigPropertiesString(_currentConfig);
                Logger.GetInstance().Log($"Loaded plugin config file: {config}", null, false, true);
            }
            catch (Exception e)
            {
                Logger.GetInstance().Log($"Error loading plugin config file: {e.Message}. Will default to using default config values.", e, false, true);
                _currentConfig = new PluginConfig();
            }
        }

        /// <summary>
        /// A "LOCAL" environment never expires. Any other environment, including "NONE", is
        /// refreshed after a day.
        /// </summary>
        private static bool CanConfigExpire()
        {
            if (_lastEnvironment == "LOCAL")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses local time. Example: last updated Monday 09:00, so at Tuesday 09:00:01 the cutoff
        /// is Monday 09:00:01, which is later than the update time, and the data has expired. At
        /// exactly Tuesday 09:00 it has not, because the comparison is strict.
        /// </summary>
        private static bool HasConfigExpired()
        {
            var now = DateTime.Now;
            var minimumDateAllowed = now.AddDays(-1);
            return CanConfigExpire() && _lastUpdated < minimumDateAllowed;
        }

        private static bool CanConfigBeQueriedForProperties()
        {
            return _hasEnvironmentBeenSet;
        }
    }
}
