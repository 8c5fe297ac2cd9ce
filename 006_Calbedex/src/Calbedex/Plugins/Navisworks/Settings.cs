using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;

namespace Calbedex.Plugins.Navisworks
{
    public class Settings
    {
        #region "Instance"
        protected Settings()
        {
        }
        private static Settings _instance = null;
        public static Settings Instance
        {
            // Lazily loads on first access; Load can return null, in which case every access
            // retries the load.
            get => _instance ?? (_instance = Load());
            set => _instance = value;
        }
        #endregion
        #region "Settings"
        public bool WriteRFA = false;
        public bool WriteUnknownInstances = true;
        public bool WriteDC3 = true;
        public bool ExternalRFA = true;
        public bool RfaHttpService = false;
        public string tempDir = null;
        public bool AllowTwoSidedPolygons = true;
        #endregion
        #region "IO"
        //Returns the path to RFA_Template.rvt assuming it is available in the The DC3T installation
        public static string RFATemplateFile =>
            Path.Combine(Path.GetDirectoryName(BaseFile), "RFA_Template.rvt");
        //Returns the path to the XML file for the DC3TSettings in the DC3T installation
        protected static string BaseFile =>
            Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".Settings.xml");
        //Returns the path to the XML file for the DC3TSettings in a user AppData Folder
        protected static string CustomFile
        {
            get
            {
                var shortName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                // This is a workaround for settings file loading/saving where each product version has it's own
                // copy of the settings which makes increasing/changing these impossible without reinstallation
                if (shortName.Contains(".Version"))
                {
                    // Clean short name of version (compatibility version number not including media fix number)
                    shortName = shortName.Split('-')[0];
                }
                // Per-user copy under the roaming application data folder, preferred over the copy
                // beside the assembly.
                return Path.Combine(Environment.GetFolderPath(
                            Environment.SpecialFolder.ApplicationData),
                            shortName + ".Settings.xml");
            }
        }
        //Loads a DC3TSettings object
        private static Settings Load()
        {
            try
            {
                // Get Type of derived custom settings
                Type customSettingsClass = GetSettingsType();

                // Instantiate the default DC3TSettings from a custom derived class if supplied or default class otherwise
                var scratchSettings = customSettingsClass.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(new object[] { }) as Settings;
                // A user file wins over the installed defaults whenever it exists.
                var defaultSettingsFile = (File.Exists(CustomFile) ? CustomFile : BaseFile);

                // Serialize customer DC3TSettings xml if available
                var settingsFile = defaultSettingsFile;
                if (File.Exists(settingsFile))
                {
                    try
                    {
                        var xml = new XmlSerializer(customSettingsClass);
                        var reader = new StreamReader(settingsFile);
                        // An empty file falls back to defaults instead of failing deserialization.
                        if (reader != null && !reader.EndOfStream)
                        {
                            // On failure the reader is not closed, since the exception skips the
                            // Close call.
                            var customerSettings = xml.Deserialize(reader) as Settings;
                            reader.Close();
                            if (customerSettings != null)
                            {
                                return customerSettings;
                            }
                        }
                    }
                    catch (Exception) { }
                }
                
                return scratchSettings;
            }
            catch
            {
                // Only failures in type discovery or construction reach here; the caller then sees
                // a null instance.
                return null;
            }
        }
        private static Type GetSettingsType()
        {
            Type type = typeof(Settings);
            foreach (Type candidate in LoadAssemblies(Assembly.GetExecutingAssembly()))
            {
                try
                {
                    // The last matching subclass found wins; the test invocation makes one without
                    // a usable parameterless constructor be skipped by the catch.
                    if (candidate.IsSubclassOf(typeof(Settings)) && candidate != typeof(Settings))
                    {
                       candidate.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
                       type=candidate;
                    }
                }
                catch (Exception) { }
            }

            return type;
        }
        private static IEnumerable<Type> LoadAssemblies(Assembly assm)
        {
            try
            {
                return assm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Partially loadable assemblies still yield the types that did load.
                return e.Types.Where(t => t != null);
            }
        }
        //Saves this DC3TSettings object to the AppData Folder
        public void Save()
        {
            TextWriter writer = null;
            try
            {
                // Overwrites the user file; errors are swallowed, so a failed save leaves no trace
                // and the writer stays open.
                writer = new StreamWriter(CustomFile);
                // Uses the runtime type so derived settings fields are written and can be read
                // back by Load.
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch { }
        }
        #endregion
        #region "Reset Settings"
        //Checks whether the given settings match the default values for every field of the settings type
        private bool resetSettings(Settings customer, Settings scratch)
        {
            var customSettingsClass = GetSettingsType();
            foreach (var field in GetAllFields(customSettingsClass))
            {
                var fieldName = field.Name;
                var scratchSetting = field.GetValue(scratch);
                if (!checkSetting(customSettingsClass, customer, fieldName, scratchSetting))
                {
                    return false;
                }
            }
            return true;
        }
        private static FieldInfo[] GetAllFields(Type settingsClass)
        {
            return settingsClass.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }
        //Enumerate through all fields of this settings object.
        //Returns true if the named field holds the given value
        private bool checkSetting(Type settingsClass,
                                  Settings settingsObject, string property, object value)
        {
            foreach (var field in GetAllFields(settingsClass))
            {
                var fieldName = field.Name;
                var objectValue = field.GetValue(settingsObject);
                if (fieldName != property)
                {
                    continue;
                }

                // Reference equality covers both-null; Equals handles boxed value types, which
                // never compare equal by reference.
                if (objectValue == value ||
                    (objectValue != null && objectValue.Equals(value)))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

    }
}
