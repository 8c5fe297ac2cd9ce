using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// Some of these properties can/should be set between Navisworks instances. E.g. a user accepted our free trial,
    /// and we would like him to not see the screen again no matter which Navisworks instance he opens. So store such info
    /// in this class.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public sealed class UserConfig
    {
        /// <summary>
        /// These fields start at their defaults on every new instance. Values from the file
        /// overwrite them only when the file exists and loads without error.
        /// </summary>
        private DateTime _lastInstalledSimulatorDate;
        private int _uploadWindowWidth;
        private int _uploadWindowHeight;
        /// <summary>
        /// Starts true, so a missing or unreadable file counts as a first opening.
        /// </summary>
        private bool _firstTimeOpeningUpload = true;
        private string _lastCheckedSimulatorVersion = "";
        private bool _showViewsInUI = true;

        #region Properties

        public bool FirstTimeOpeningUpload
        {
            get => _firstTimeOpeningUpload;
            set => _firstTimeOpeningUpload = value;
        }

        public string LastCheckedSimulatorVersion
        {
            get => _lastCheckedSimulatorVersion;
            set => _lastCheckedSimulatorVersion = value;
        }

        //make sure this one gets updated whenever you install simulator
        public DateTime LastInstalledSimulatorDate
        {
            get => _lastInstalledSimulatorDate;
            set => _lastInstalledSimulatorDate = value;
        }

        public int UploadWindowWidth
        {
            get => _uploadWindowWidth;
            set => _uploadWindowWidth = value;
        }

        public int UploadWindowHeight
        {
            get => _uploadWindowHeight;
            set => _uploadWindowHeight = value;
        }

        public bool ShowViewsInUI
        {
            get => _showViewsInUI;
            set => _showViewsInUI = value;
        }

        #endregion

        /// <summary>
        /// Private, so the only instance is the shared one created in InitConfig.
        /// </summary>
        private UserConfig()
        {
        }

        private const string USER_CONFIG_FILENAME = "PluginsUserConfig.xml";

        private static UserConfig _currentConfig;

        /// <summary>
        /// Runs on first use of the type, so the file is loaded before any GetProperty or
        /// SetProperty call.
        /// </summary>
        static UserConfig()
        {
            InitConfig();
        }

        /// <summary>
        /// Order matters: a fresh default instance is made first, and the file is merged into it if
        /// present. Saving afterwards rewrites the file in the current format, or creates it with
        /// defaults when none existed.
        /// </summary>
        public static void InitConfig()
        {
            var configFilePath = GetConfigFilePath();

            _currentConfig = new UserConfig();

            if (System.IO.File.Exists(configFilePath))
            {
                LoadConfig(configFilePath);
            }

            // Also runs after a failed load, which replaces an unreadable file with the defaults
            // plus anything that did load.
            SaveConfig();
        }

        /// <summary>
        /// Stores new (or overwrites existing) property value
        /// </summary>
        /// <typeparam name="T">Type of the property, needs to be Serializable (have [Serializable] attribute) to be stored</typeparam>
        /// <param name="propertyExpression"></param>
        /// <param name="newValue">Value to store</param>
        public static T GetAndSetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression, T newValue)
        {
            // Reads before writing so the caller gets the previous value. If the write fails, only
            // a warning is logged and the old value is still returned.
            T oldValue = GetProperty(propertyExpression);
            SetProperty(propertyExpression, newValue);

            return oldValue;
        }

        /// <summary>
        /// Stores new (or overwrites existing) property value
        /// </summary>
        /// <typeparam name="T">Type of the property, needs to be Serializable (have [Serializable] attribute) to be stored</typeparam>
        /// <param name="propertyExpression"></param>
        /// <param name="value">Value to store</param>
        public static void SetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression, T value)
        {
            try
            {
                // Only a direct property access is handled. Any other expression shape leaves this
                // null, and the call then changes nothing and logs nothing.
                PropertyInfo editedPropertyInfo = null;

                // Determine propertyInfo from first or second attempt. There may be issues with structs.
                if (propertyExpression.Body is MemberExpression memberExpression)
                {
                    if (memberExpression.Member is PropertyInfo foundPropertyInfo)
                    {
                        editedPropertyInfo = foundPropertyInfo;
                    }
                }
                else if (propertyExpression.Body is UnaryExpression unaryExpression)
                {
                    if (unaryExpression.Operand is MemberExpression expression)
                    {
                        if (expression.Member is PropertyInfo member)
                        {
                            editedPropertyInfo = member;
                        }
                    }
                }

                // If propertyInfo is not null, update config property.
                if (editedPropertyInfo != null)
                {
                    editedPropertyInfo.SetValue(_currentConfig, value);
                    // Every successful set rewrites the whole file at once, so values are not
                    // batched and none are lost on exit.
                    SaveConfig();
                }
            }
            catch (Exception e)
            {
                Logger.Warn(String.Format("Unable to store a plugin config value: \"{0}\" ({1}).", value, e.Message), e);
            }
        }

        /// <summary>
        /// Retrieve current property value or default value, if the property wasn't set yet
        /// </summary>
        public static T GetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression)
        {
            try
            {
                // The expression is compiled again on every call, so calls in a tight loop pay for
                // that each time.
                return propertyExpression.Compile().Invoke(_currentConfig);
            }
            catch (Exception e)
            {
                Logger.Warn(String.Format("Unable to retrieve plugin config value for {0}, returning default value {1}.", "Resources.RetrievingPluginReg", default(T)), e);
            }
            // Reached only when evaluating the expression threw.
            return default(T);
        }

        public static void SaveConfig()
        {
            var configFilePath = GetConfigFilePath();

            try
            {
                XmlConfigSerializer serializer = new XmlConfigSerializer();
                XElement root = serializer.Serialize(_currentConfig, null);

                // FileMode.Create truncates an existing file, so the written XML fully replaces
                // the old content.
                using (var file = new System.IO.FileStream(configFilePath, System.IO.FileMode.Create))
                {
                    root.Save(file);
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Unable to save plugin config file: " + e.Message, e);
            }
        }

        private static void LoadConfig(string configFilePath)
        {
            try
            {
                XmlConfigSerializer serializer = new XmlConfigSerializer();

                using (var file = new System.IO.FileStream(configFilePath, System.IO.FileMode.Open))
                {
                    XDocument document = XDocument.Load(file);
                    // Values are written into the existing default instance, so settings missing
                    // from the file keep their defaults.
                    serializer.Deserialize(document.Root, _currentConfig, (IXmlAttachmentReader)null);
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Unable to load plugin config file: " + e.Message, e);
            }
        }

        private static string GetConfigFilePath()
        {
            return System.IO.Path.Combine(AppDataLocator.GetPersistentSettingsFolder(), USER_CONFIG_FILENAME);
        }
    }
}
