/*
 * Keeps one process-wide set of user preferences, persisted as XML under the application data
 * folder. The static constructor calls InitConfig, which builds a fresh instance, fills it from
 * the file if one exists and then writes it straight back, so the file exists after first use.
 * Callers read and write through GetProperty and SetProperty by passing a lambda that names a
 * property, and every successful set saves the whole configuration at once. Failures in loading,
 * saving, getting or setting are logged rather than thrown.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// Sealed with a private constructor, so the only instance is the one InitConfig stores in
    /// _currentConfig.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public sealed class UserConfig
    {
        private const string USER_CONFIG_FILENAME = "PluginsUserConfig.xml";

        private static UserConfig _currentConfig;

        /// <summary>
        /// The date starts at DateTime.MinValue and the window sizes at 0 until they are loaded or
        /// set.
        /// </summary>
        private DateTime _lastInstalledSimulatorDate;

        private int _uploadWindowWidth;

        private int _uploadWindowHeight;

        private bool _firstTimeOpeningUpload = true;

        private string _lastCheckedSimulatorVersion = StringResolver.ResolveString(194126859);

        private bool _showViewsInUI = true;

        private bool _useNewUpload;

        public bool FirstTimeOpeningUpload
        {
            get { return _firstTimeOpeningUpload; }
            set { _firstTimeOpeningUpload = value; }
        }

        public string LastCheckedSimulatorVersion
        {
            get { return _lastCheckedSimulatorVersion; }
            set { _lastCheckedSimulatorVersion = value; }
        }

        public DateTime LastInstalledSimulatorDate
        {
            get { return _lastInstalledSimulatorDate; }
            set { _lastInstalledSimulatorDate = value; }
        }

        public int UploadWindowWidth
        {
            get { return _uploadWindowWidth; }
            set { _uploadWindowWidth = value; }
        }

        public int UploadWindowHeight
        {
            get { return _uploadWindowHeight; }
            set { _uploadWindowHeight = value; }
        }

        public bool ShowViewsInUI
        {
            get { return _showViewsInUI; }
            set { _showViewsInUI = value; }
        }

        /// <summary>
        /// Set when the user switches the Box/CAD upload to the new upload (its building page's link).
        /// </summary>
        public bool UseNewUpload
        {
            get { return _useNewUpload; }
            set { _useNewUpload = value; }
        }

        private UserConfig()
        {
        }

        static UserConfig()
        {
            InitConfig();
        }

        /// <summary>
        /// Public, so calling it again discards the current instance and reloads it from disk.
        /// </summary>
        public static void InitConfig()
        {
            string configFilePath = GetConfigFilePath();
            _currentConfig = new UserConfig();
            if (File.Exists(configFilePath))
            {
                LoadConfig(configFilePath);
            }
            // Runs even when LoadConfig failed and logged, so an unreadable file is rewritten from
            // the instance's current defaults.
            SaveConfig();
        }

        /// <summary>
        /// Returns the value held before the write; for example, with ShowViewsInUI true, passing
        /// false returns true and leaves false saved.
        /// </summary>
        public static T GetAndSetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression, T newValue)
        {
            T property = GetProperty(propertyExpression);
            SetProperty(propertyExpression, newValue);
            return property;
        }

        public static void SetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression, T value)
        {
            // Accepts a body that is either a direct property access such as c =>
            // c.UploadWindowWidth or a conversion wrapping one, which the compiler produces when T
            // differs from the property type, for example when a bool is boxed to object.
            PropertyInfo propertyInfo = null;
            try
            {
                MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
                PropertyInfo memberProperty = memberExpression != null ? memberExpression.Member as PropertyInfo : null;
                if (memberProperty != null)
                {
                    propertyInfo = memberProperty;
                }
                else
                {
                    UnaryExpression unaryExpression = propertyExpression.Body as UnaryExpression;
                    if (unaryExpression != null)
                    {
                        MemberExpression operandExpression = unaryExpression.Operand as MemberExpression;
                        if (operandExpression != null)
                        {
                            PropertyInfo operandProperty = operandExpression.Member as PropertyInfo;
                            if (operandProperty != null)
                            {
                                propertyInfo = operandProperty;
                            }
                        }
                    }
                }
                // Any other body, such as a field access or a method call, leaves propertyInfo
                // null, and the call then does nothing and logs nothing.
                if (propertyInfo != null)
                {
                    // A value of the wrong type makes SetValue throw, which lands in the catch and
                    // is logged instead of saved.
                    propertyInfo.SetValue(_currentConfig, value);
                    SaveConfig();
                }
            }
            catch (Exception ex)
            {
                Logger.LogFatal(string.Format(StringResolver.ResolveString(194126911), value, ex.Message), ex);
            }
        }

        public static T GetProperty<T>(Expression<Func<UserConfig, T>> propertyExpression)
        {
            try
            {
                // Compiles the expression on every call and runs it against the current instance;
                // any exception yields default(T), such as false or 0.
                return propertyExpression.Compile().Invoke(_currentConfig);
            }
            catch (Exception ex)
            {
                Logger.LogFatal(string.Format(StringResolver.ResolveString(194127770), StringResolver.ResolveString(194127684), default(T)), ex);
                return default(T);
            }
        }

        public static void SaveConfig()
        {
            string configFilePath = GetConfigFilePath();
            try
            {
                ConfigSerializer serializer = new ConfigSerializer();
                XElement xElement = serializer.Serialize(_currentConfig, null);
                // FileMode.Create truncates an existing file, so each save replaces the whole
                // document.
                using (FileStream fileStream = new FileStream(configFilePath, FileMode.Create))
                {
                    xElement.Save(fileStream);
                }
            }
            catch (Exception ex)
            {
                Logger.LogFatal(StringResolver.ResolveString(194127740) + ex.Message + StringResolver.ResolveString(194127647), ex);
            }
        }

        private static void LoadConfig(string configFilePath)
        {
            try
            {
                ConfigSerializer serializer = new ConfigSerializer();
                using (FileStream fileStream = new FileStream(configFilePath, FileMode.Open))
                {
                    XDocument xDocument = XDocument.Load(fileStream);
                    // Fills the existing _currentConfig in place instead of returning a new
                    // object.
                    serializer.Deserialize(xDocument.Root, _currentConfig, null);
                }
            }
            catch (Exception ex)
            {
                Logger.LogFatal(StringResolver.ResolveString(194127669) + ex.Message + StringResolver.ResolveString(194127568), ex);
            }
        }

        private static string GetConfigFilePath()
        {
            return Path.Combine(AppDataHelpers.GetAppDataPath(), StringResolver.ResolveString(194127588));
        }
    }
}
