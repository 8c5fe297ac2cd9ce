/*
 * Keeps one static settings instance built from an XML file and serves its values through
 * GetProperty. ReadConfig must run first: it resets the instance to defaults, writes a default
 * file if none exists, tries to overwrite it with a downloaded copy for environments other than
 * local and production, then loads the file and records the time and environment. GetProperty
 * throws before that, and re-runs ReadConfig with the last environment once the data is over a day
 * old, except for local. Read and download failures are logged, not thrown.
 */
using Calbedex.Plugins.Core.Config.Annotations;
using Calbedex.Plugins.Core.RPC;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net.Http;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Config.Extensions;
using System.Runtime.InteropServices;
using System.Management;
using System.Runtime.CompilerServices;

namespace Calbedex.Plugins.Core.Config
{
    [Serializable]
    [ComVisible(true)]
    public sealed class PluginConfig
    {
        #region Fields
        /// <summary>
        /// One file name serves the generated default, the downloaded copy and the loaded file, so
        /// a successful download replaces the local file.
        /// </summary>
        private const string PLUGIN_CONFIG_FILENAME = "PluginsConfig-v2.xml";

        /// <summary>
        /// Shared instance read by GetProperty; replaced by ReadConfig on every read and by
        /// LoadConfig when loading fails.
        /// </summary>
        private static PluginConfig _currentConfig = null;
        /// <summary>
        /// Time of the last ReadConfig; HasConfigExpired compares it with now to decide on a
        /// reload.
        /// </summary>
        private static DateTime _lastUpdated;
        /// <summary>
        /// Environment of the last ReadConfig, reused by UpdateConfig and checked for "local" by
        /// CanConfigExpire.
        /// </summary>
        private static string _lastEnvironment;
        /// <summary>
        /// Set by ReadConfig even when loading falls back to defaults, so it only shows that a read
        /// was attempted.
        /// </summary>
        private static bool _hasEnvironmentBeenSet = false;

        /// <summary>
        /// The public fields are the settings; these initial values are what remains when no file
        /// can be loaded.
        /// </summary>
        public bool EnableIFCExport = false;
        public bool EnableSDS = true; // Cutover for advanced functionality with sharddiscoveryservice
        public bool UseNewUpload = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Private, so instances are made only inside this class, as defaults or as the object
        /// handed to the serializer.
        /// </summary>
        private PluginConfig()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns one setting picked by a lambda, e.g. GetProperty(c =&gt; c.UseNewUpload). The
        /// expression is compiled on every call, and any exception while evaluating it is logged
        /// and turned into default(T).
        /// </summary>
        public static T GetProperty<T>(Expression<Func<PluginConfig, T>> propertyExpression)
        {
            if (!CanConfigBeQueriedForProperties())
            {
                throw new InvalidOperationException("Cannot retrieve config properties before the environment has been set");
            }

            // A stale config is re-read before the value is taken, so this call can block on file
            // and network work.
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
                Global.Log(string.Format("Error retrieving {0} from config. Returning default value of {1}", "property", default(T)), ex);
                // default(T) is false for a bool and null for a string.
                return default;
            }
        }

        #region Auxiliary methods
        /// <summary>
        /// Writes the file from a default-constructed instance into outputPath, creating the
        /// directory first; on any failure it logs and returns false instead of throwing.
        /// </summary>
        public static bool GenerateConfigFile(string outputPath)
        {
            try
            {
                // The file goes inside outputPath itself, so outputPath is created here when
                // missing.
                string directoryPath = outputPath;
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                string filePath = Path.Combine(outputPath, PLUGIN_CONFIG_FILENAME);

                var serializer = new XmlSerializer();
                var obj = new PluginConfig();

                var newDoc = serializer.Serialize(obj, null);
                // FileMode.Create truncates an existing file, so this replaces any config already
                // at that path.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    newDoc.Save(fs);
                }

                return true;
            }
            catch (Exception ex)
            {
                Global.Log("The file is missing at " + outputPath + " and it was not possible to generate a local version. " + ex.Message, ex);
            }

            return false;
        }

        /// <summary>
        /// Reloads with the environment of the last read; only GetProperty calls it, after expiry.
        /// </summary>
        private static void UpdateConfig()
        {
            ReadConfig(_lastEnvironment);
        }

        /// <summary>
        /// Order matters: the local file must exist before a download can overwrite it, and both
        /// must finish before LoadConfig reads the path.
        /// </summary>
        public static void ReadConfig(string environment)
        {
            Global.Log($"Attempting to read config file. Environment: {environment}");

            // The previous instance is dropped before the file is read, so LoadConfig works on a
            // fresh default instance.
            _currentConfig = new PluginConfig();

            EnsureLocalConfigExistsOnPath();

            if (environment != "local")
            {
                if (environment != EnvironmentUtils.PRODUCTION)
                {
                    // Production should use the local config for now
                    DownloadLatestConfigFromAWS(environment);
                }
            }

            LoadConfig();

            _lastUpdated = DateTime.Now;
            _lastEnvironment = environment;
            // Set even if the download or load failed, so GetProperty works after the first call
            // whatever its outcome.
            _hasEnvironmentBeenSet = true;
        }

        /// <summary>
        /// Same directory that EnsureLocalConfigExistsOnPath generates into, so generated,
        /// downloaded and loaded files coincide.
        /// </summary>
        private static string GetConfigFilePath()
        {
            var dllDirectory = Plugin.PluginConfigsDirectoryNew;
            return Path.Combine(dllDirectory, PLUGIN_CONFIG_FILENAME);
        }

        /// <summary>
        /// Downloads the latest config for the given environment
        /// </summary>
        /// <param name="environment"></param>
        private static void DownloadLatestConfigFromAWS(string environment)
        {
            // A null or empty environment skips the download and keeps the file already on disk.
            if (string.IsNullOrEmpty(environment))
            {
                Global.Log("Attempting to download latest config file however the environment is NULL. Aborting.");
                return;
            }

            using (var httpClient = new HttpClient())
            {
                try
                {
                    string fileUrl = $"https://static.config-host.example/navisworks/config/{environment}/{PLUGIN_CONFIG_FILENAME}";

                    // Start the asynchronous request.
                    var response = httpClient.GetAsync(fileUrl).Result;

                    // Abort (without throwing) if we got an http error code
                    response.EnsureSuccessStatusCode();

                    // Abort if we got a 0 contentlength
                    long? contentLength = response.Content.Headers.ContentLength;

                    // A null ContentLength (header absent) is not equal to 0, so such a body is
                    // still written.
                    if (contentLength == 0)
                    {
                        Global.Log("Attempting to reach download URL ( " + fileUrl + ") however the contentlength is 0");
                        return;
                    }

                    // Wait for the download to finish, then write it to the config file.
                    string containingPath = GetConfigFilePath();
                    using (System.IO.Stream httpResponseStream = response.Content.ReadAsStreamAsync().Result)
                    {
                        // The file is truncated only after the response succeeded and was not
                        // empty, so a failed request leaves the previous file for LoadConfig.
                        using (Stream fileStream = new FileStream(containingPath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            httpResponseStream.CopyTo(fileStream);
                        }
                    }

                    Global.Log("Config file was downloaded");
                }
                catch (HttpRequestException redex)
                {
                    Global.Log("Exception downloading Config file: " + redex.Message, redex);
                }
                catch (Exception ex)
                {
                    Global.Log(@"Exception downloading Config file: " + ex.Message, ex);
                }

            }
        }

        /// <summary>
        /// Makes sure the local version of the config exists in program data.
        /// </summary>
        private static void EnsureLocalConfigExistsOnPath()
        {
            // Generates only when the file is missing; an existing file is left for the download
            // or load.
            if (!File.Exists(GetConfigFilePath()))
            {
                if (!GenerateConfigFile(Plugin.PluginConfigsDirectoryNew))
                {
                    Global.Log("Downloaded latest version from Box.com however the environment is NULL. Aborting.");
                }
            }
        }

        /// <summary>
        /// Loads the config file from the .config directory. If that is not possible
        /// a new instance of the config is created and works.
        /// </summary>
        private static void LoadConfig()
        {            
            try
            {

                var filePath = GetConfigFilePath();
                         
                var serializer = new XmlSerializer();
                           
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    XDocument doc = XDocument.Load(fs);
                    // The serializer gets the root element together with the fresh instance
                    // ReadConfig created.
                    serializer.Deserialize(doc.Root, _currentConfig, null);                 
                }

                // Used only for the log line.
                string outputStr = EnvironmentUtils.GetEnvironmentFromConfig(_currentConfig);

                Global.Log("Plugin environment: " + outputStr);
            }
            catch (Exception ex)
            {
                Global.Log("Something went wrong reading the config. Using default and plugin may misbehave. " + ex.Message + " You can download a diagnostic report from Settings>Help", ex);
                // Any failure, e.g. a missing or malformed file, replaces whatever was read with
                // plain defaults.
                _currentConfig = new PluginConfig();
            }
        }

        /// <summary>
        /// The config can never expire when it is been set to local
        /// </summary>
        /// <returns></returns>
        private static bool CanConfigExpire()
        {
            if (_lastEnvironment == "local")
            {
                return false;
            }
            return true;
        }
        private static bool HasConfigExpired()
        {
            DateTime currentDateTime = DateTime.Now;
            DateTime oneDayEarlier = currentDateTime.AddDays(-1);
            // Expired when the last read is over 24 hours old: read at 09:00 Monday, a call at
            // 09:01 Tuesday gives oneDayEarlier 09:01 Monday, later than 09:00, so it reloads; at
            // 08:59 Tuesday it does not.
            return CanConfigExpire() && (_lastUpdated < oneDayEarlier);
        }

        /// <summary>
        /// As the config will always start out as NULL (no matter the value that is being queried) we will need to make a check first.
        /// Once the environment has been set once, this will return true
        /// </summary>
        /// <returns></returns>
        private static bool CanConfigBeQueriedForProperties()
        {
            return _hasEnvironmentBeenSet;
        }
        #endregion

        #endregion
    }
}
