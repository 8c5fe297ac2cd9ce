/*
 * Keeps one process-wide settings object loaded from XML. The first read of Instance picks the
 * settings type: a subclass of Settings in this assembly if one can be constructed, else Settings
 * itself. It builds an instance of that type, then replaces it with the contents of the per-user
 * file in the application data folder or, if that is absent, the file beside the assembly. Save
 * writes the current object back to the per-user file only. AreEquivalent compares two settings
 * field by field through reflection on the chosen type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Navisworks
{
    public class Settings
    {
        /// <summary>
        /// Filled on first read of Instance. If loading yields null, the field stays null and the
        /// next read tries to load again.
        /// </summary>
        private static Settings _instance;

        public bool WriteRFA;

        public bool RfaHttpService;

        public string tempDir;

        public bool WriteUnknownInstances = true;

        public bool WriteDC3 = true;

        public bool ExternalRFA = true;

        public bool AllowTwoSidedPolygons = true;

        /// <summary>
        /// Protected, so outside code goes through Instance while subclasses can still chain to it.
        /// </summary>
        protected Settings()
        {
        }

        public static Settings Instance
        {
            get
            {
                bool flag = Settings._instance == null;
                if (flag)
                {
                    Settings._instance = Settings.GetInstancedSettings();
                }
                return Settings._instance;
            }
            set
            {
                Settings._instance = value;
            }
        }

        public static string RFATemplateFile
        {
            get
            {
                // The template lives in the same folder as the base file, which is the assembly's
                // own folder.
                return Path.Combine(Path.GetDirectoryName(Settings.BaseFile), abo.ijl(806626407));
            }
        }

        protected static string BaseFile
        {
            get
            {
                // The assembly's path with its extension replaced, so the base file sits beside
                // the assembly and shares its name.
                return Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, abo.ijl(806627216));
            }
        }

        protected static string CustomFile
        {
            get
            {
                // Starts from the assembly's file name without extension. When the marker check
                // passes, only the part before the first '-' is kept, so a name like A-B becomes
                // A.
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                bool flag = fileNameWithoutExtension.Contains(abo.ijl(806627210));
                if (flag)
                {
                    fileNameWithoutExtension = fileNameWithoutExtension.Split(new char[]
                    {
                        '-'
                    })[0];
                }
                // Combines the trimmed name and a suffix into a path in the roaming application
                // data folder, so each Windows user gets their own file.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileNameWithoutExtension + abo.ijl(806627250));
            }
        }

        private static Settings GetInstancedSettings()
        {
            Type type;
            Settings settings;
            string text;

            try
            {
                type = Settings.GetInstancedSettingsType();
                // Uses the chosen type's parameterless constructor, public or not, since Settings
                // itself has only a protected one.
                settings = (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null).Invoke(new object[0]) as Settings);
                // The per-user file wins over the base file. If neither exists, the freshly built
                // instance is returned.
                text = (File.Exists(Settings.CustomFile) ? Settings.CustomFile : Settings.BaseFile);
                if (File.Exists(text))
                {
                    try
                    {
                        // Any error while reading or parsing is swallowed. The fresh instance is
                        // returned instead, and an empty file falls through the same way.
                        var xml = new XmlSerializer(type);
                        var sr = new StreamReader(text);
                        if (sr != null && !sr.EndOfStream)
                        {
                            var obj = xml.Deserialize(sr) as Settings;
                            sr.Close();
                            if (obj != null)
                                return obj;
                        }
                    }
                    catch (Exception)
                    { }
                }

                return settings;
            }
            catch
            {
                // Errors in finding the type or running its constructor end here as null, which
                // Instance stores and so retries on the next read.
                return null;
            }
        }

        private static Type GetInstancedSettingsType()
        {
            // Starts with the base type and switches to each subclass whose constructor runs
            // without throwing. If several qualify, the last one in the assembly's type order
            // wins.
            Type type = typeof(Settings);
            foreach (Type type2 in Settings.GetLoadableTypes(Assembly.GetExecutingAssembly()))
            {
                try
                {
                    bool flag = type2.IsSubclassOf(typeof(Settings)) && type2 != typeof(Settings);
                    if (flag)
                    {
                        // Only public parameterless constructors are found. For a subclass without
                        // one, this lookup gives null, Invoke throws, and the subclass is skipped.
                        // The test instance is discarded.
                        type2.GetConstructor(new Type[0]).Invoke(new object[0]);
                        type = type2;
                    }
                }
                catch (Exception)
                {
                }
            }
            return type;
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the exception still carries the ones that loaded.
                // The null entries for the failed ones are dropped.
                return from t in ex.Types
                       where t != null
                       select t;
            }
        }
        /// <summary>
        /// Serializes with the runtime type, so a subclass's extra fields are written too. Any
        /// error is swallowed.
        /// </summary>
        public void Save()
        {
            try
            {
                var sw = new StreamWriter(Settings.CustomFile);

                TextWriter textWriter = sw;

                var xmlSerializer = new XmlSerializer(GetType());
                xmlSerializer.Serialize(textWriter, this);

                textWriter.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Compares the fields of the chosen settings type, not of the two arguments' own types,
        /// and returns false at the first field that differs. For example, if both have WriteRFA
        /// false but WriteDC3 is true in one and false in the other, the WriteDC3 check gives
        /// false.
        /// </summary>
        private bool AreEquivalent(Settings thisSetting, Settings thatSetting)
        {
            var settingsType = Settings.GetInstancedSettingsType();
            foreach (var field in Settings.GetSettingFields(settingsType))
            {
                string fieldName = field.Name;
                object thatValue = field.GetValue(thatSetting);
                if (!AreEqual(settingsType, thisSetting, fieldName, thatValue))
                {
                    return false;
                }
            }
            return true;
        }

        private static FieldInfo[] GetSettingFields(Type settingsType)
        {
            // Only instance fields are returned, public or not, so the static _instance is never
            // part of a comparison.
            return settingsType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Finds the field named thatFieldName on thisSetting and compares by reference first, then
        /// with Equals. Two nulls count as equal. Boxed true against boxed true fails the reference
        /// test but passes Equals. A name that is not found gives false.
        /// </summary>
        private bool AreEqual(Type settingsType, Settings thisSetting, string thatFieldName, object thatValue)
        {
            foreach (var field in Settings.GetSettingFields(settingsType))
            {
                string fieldName = field.Name;

                object fieldValue = field.GetValue(thisSetting);
                if (fieldName != thatFieldName)
                {
                    continue;
                }

                if (fieldValue == thatValue || fieldValue != null && fieldValue.Equals(thatValue))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
