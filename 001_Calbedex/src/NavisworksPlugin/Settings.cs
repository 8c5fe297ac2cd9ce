/*
 * Holds plugin settings as a lazily loaded singleton persisted as XML. On first access,
 * LoadSettings picks the concrete settings type by reflection. It then deserializes that type from
 * a per-user file in the application-data folder if one exists, otherwise from an XML file named
 * after the assembly, and falls back to a default instance. Save always writes to the per-user
 * file, so saved values take precedence on later loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using PluginCore.Localizer;
using PluginCore.Log;

namespace NavisworksPlugin
{
    public class Settings {
        private static Settings m_instance;

        public bool WriteRFA = false;
        public bool RfaHttpService = false;

        public bool WriteUnknownInstances = true;
        public bool WriteDC3 = true;
        public bool ExternalRFA = true;

        public string tempDir = null;
        public bool AllowTwoSidedPolygons = true;

        protected Settings() { }
        
        public static Settings Instance {
            get {
                // LoadSettings returns null when an exception escapes it, for example when the
                // chosen type cannot be constructed. m_instance then stays null, and the next
                // access tries again.
                if (m_instance == null) {
                    m_instance = LoadSettings();
                }

                return m_instance;
            }
            set
            {
                m_instance = value;
            }
        }

        public static string RFATemplateFile {
            get {
                return Path.Combine(Path.GetDirectoryName(BaseFile), Strings.RFARevitTemplateResource);
            }
        }

        protected static string BaseFile {
            get {
                return Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, Strings.XmlExtension);
            }
        }

        protected static string CustomFile {
            get {
                var fileName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                // When the assembly name contains that marker, everything from the first '-' on is
                // dropped, so 'A-B' becomes 'A', before the extension is added.
                if (fileName.Contains(Strings.XmlFormat)) 
                {
                    fileName = fileName.Split('-')[0];
                }

                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileName + Strings.DatFormat);
            }
        }

        private static Settings LoadSettings() {
            try {
                var settingsType = GetSettingsType();

                var sett = settingsType.GetConstructor(new Type[] { }).Invoke(new object[] { }) as Settings;
                string path = File.Exists(CustomFile) ? CustomFile : BaseFile;

                if (File.Exists(path)) {
                    try {
                        var serializer = new XmlSerializer(settingsType);
                        var reader = new StreamReader(path);
                        // An empty file, or one that fails to deserialize or yields null, leaves
                        // the default instance sett as the result.
                        if (reader != null && !reader.EndOfStream) {

                            Settings s = serializer.Deserialize(reader) as Settings;
                            reader.Close();
                            if (s != null) return s;
                        }
                    }
                    catch (Exception) {
                    }
                }

                return sett;
            }
            catch {
                return null;
            }
        }

        // Return XmlSerializer valid type.
        private static Type GetSettingsType() {
            var scType = typeof(Settings);
            foreach (var type in GetTypesSafely(Assembly.GetExecutingAssembly())) {
                try {
                    // Only subclasses with a public parameterless constructor that runs without
                    // throwing qualify, because GetConstructor with an empty type array finds
                    // public constructors only. If several qualify, the last one enumerated wins,
                    // and with none the base type is used.
                    if (type.IsSubclassOf(typeof(Settings)) && type != typeof(Settings)) {
                        type.GetConstructor(new Type[] { }).Invoke(new object[] { });
                        scType = type;
                    }
                }
                catch (Exception) {
                }
            }

            return scType;
        }

        private static IEnumerable<Type> GetTypesSafely(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the ones that did load are still searched, and the
                // null entries left for failed types are removed.
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            try
            {
                // Any error while writing is swallowed, so Save never throws.
                var writer = new StreamWriter(CustomFile);
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch
            {
            }
        }

        private bool Compare(Settings obj, Settings s) {
            Type ty = GetSettingsType();

            // Each field of the resolved settings type must hold an equal value in both instances,
            // and the first mismatch returns false.
            foreach (var item in GetFieldsInfo(ty)) {
                string name = item.Name;
                object val2 = item.GetValue(s);

                if (!CompareField(ty, obj, name, val2)) {
                    return false;
                }
            }

            return true;
        }

        private static FieldInfo[] GetFieldsInfo(Type type) {
            // Returns instance fields only, both public and non-public, so the static m_instance
            // is excluded.
            return type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }
        //Return true if they have same name and value . 
        private bool CompareField(Type type, Settings s, string fieldName, object value) {
            foreach (var item in GetFieldsInfo(type)) {
                string name = item.Name;
                var val2 = item.GetValue(s);

                if (name == fieldName)
                {
                    // Reference equality covers nulls and identical objects. Two separately boxed
                    // true values differ by reference, so Equals decides those. A field name that
                    // is not found returns false.
                    if (val2 == value || (val2 != null && val2.Equals(value)))
                    {
                        return true;
                    }
                }
                
            }

            return false;
        }
    }
}
