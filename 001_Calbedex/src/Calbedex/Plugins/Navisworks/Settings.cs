/*
 * Loads plugin settings from XML into a lazily created shared object and writes them back.
 * Instance calls GenerateInstance once. GenerateInstance takes the constructible subclass that
 * GetSettingsType finds in the executing assembly, or Settings itself, and builds an object with
 * default values. It then overlays the per-user file if that file exists, otherwise the file
 * beside the assembly. Save writes only the per-user file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Navisworks
{
    public class Settings
    {
        protected Settings()
        {
        }

        protected static Type GetSettingsType()
        {
            var type = typeof(Settings);
            //Search for settings subtype
            foreach (var t in LoadableTypes(Assembly.GetExecutingAssembly()))
            {
                try
                {
                    if (t.IsSubclassOf(typeof(Settings)) && t != typeof(Settings))
                    {
                        // Constructing the subclass tests that it has a public parameterless
                        // constructor; if this throws, the catch skips the assignment.
                        t.GetConstructor(Array.Empty<Type>()).Invoke(Array.Empty<object>());
                        // Each later match overwrites this, so if several subclasses qualify, the
                        // last one enumerated wins.
                        type = t;
                    }
                }
                catch (Exception)
                {
                }
            }
            return type;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            IEnumerable<Type> enumerable = null;
            try
            {
                // GetTypes throws when some types cannot load, and the exception's Types array
                // holds null in those slots. The nulls are filtered out so the remaining types are
                // still searched.
                enumerable = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                enumerable = (from t in e.Types
                              where t != null
                              select t);
            }
            return enumerable;
        }

        private static Settings GenerateInstance()
        {
            try
            {
                var generatedSettingsType = GetSettingsType();
                // The search includes non-public constructors because the base constructor is
                // protected. If no parameterless constructor exists, the outer catch returns null.
                var settings = generatedSettingsType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.Empty<Type>(), null).Invoke(Array.Empty<object>()) as Settings;
                // The per-user file takes priority, and the file next to the assembly is tried
                // only when it is absent.
                var file = File.Exists(CustomFile) ? CustomFile : BaseFile;
                if (File.Exists(file))
                {
                    try
                    {
                        var xs = new XmlSerializer(generatedSettingsType);
                        using (var reader = new StreamReader(file))
                        {
                            if (!reader.EndOfStream)
                            {
                                // DTDs are rejected and no external resolver is set, so reading
                                // pulls in nothing beyond this file.
                                var readerSettings = new XmlReaderSettings
                                {
                                    DtdProcessing = DtdProcessing.Prohibit,
                                    XmlResolver = null
                                };
                                using (var xmlReader = XmlReader.Create(reader, readerSettings))
                                {
                                    // XmlSerializer constructs the object and sets only the fields
                                    // present in the XML, so a field missing from the file keeps
                                    // its initializer value.
                                    if (xs.Deserialize(xmlReader) is Settings instance)
                                    {
                                        reader.Close();
                                        return instance;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return settings;
            }
            catch
            {
                return (Settings)null;
            }
        }

        public void Save()
        {
            try
            {
                // This always writes the per-user file, never BaseFile, and any failure, such as
                // an unwritable folder, is silently ignored.
                var file = new StreamWriter(CustomFile);
                var xs = new XmlSerializer(GetType());
                xs.Serialize(file, this);
                file.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Example: dir/X.dll gives dir/X.plugin.xml.
        /// </summary>
        protected static string BaseFile =>
            Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".plugin.xml");

        public bool WriteUnknownInstances = true;

        public bool WriteDC3 = true;

        public bool WriteRFA;

        public bool RfaHttpService;

        public string tempDir;

        public bool ExternalRFA = true;

        public static string RFATemplateFile =>
            Path.Combine(Path.GetDirectoryName(BaseFile), "weblink.rft");

        public bool AllowTwoSidedPolygons = true;

        protected static string CustomFile
        {
            get
            {
                var name = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                // Example: Foo-en-US contains -en-, so only Foo, the part before the first hyphen,
                // is kept, giving Foo.plugin.xml under the application data folder.
                if (name.Contains("-en-"))
                {
                    name = name.Split('-')[0];
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    name + ".plugin.xml");
            }
        }

        /// <summary>
        /// Returns true when y holds z's value for every instance field of the type from
        /// GetSettingsType, not of y's or z's own type.
        /// </summary>
        private bool HasSameFieldValues(Settings y, Settings z)
        {
            var type = GetSettingsType();
            var fields = GetInstanceFields(type);
            foreach (var f in fields)
            {
                var n = f.Name;
                var v = f.GetValue(z);
                if (!HasFieldValue(type, y, n, v))
                {
                    return false;
                }
            }
            return true;
        }

        private static FieldInfo[] GetInstanceFields(Type y)
        {
            var type = y;
            var flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            var fields = type.GetFields(flags);
            return fields;
        }

        /// <summary>
        /// Finds the field named s on z and reports whether its value equals o. A name that matches
        /// no field yields false.
        /// </summary>
        private bool HasFieldValue(Type y, Settings z, string s, object o)
        {
            string str1 = null;
            foreach (var fieldInfo in GetInstanceFields(y))
            {
                var name = fieldInfo.Name;
                str1 = name;
                var value = fieldInfo.GetValue(z);
                if (!(str1 == s))
                {
                    continue;
                }

                // Reference equality covers two nulls, while boxed values need Equals. Two boxed
                // true values are different objects, so == fails but Equals succeeds.
                if (value == o || value != null && value.Equals(o))
                {
                    return true;
                }
            }
            return false;
        }

        public static Settings Instance
        {
            get
            {
                // While the field is null, each read retries generation, including after a failed
                // generation or a null set.
                if (instance == null)
                {
                    instance = GenerateInstance();
                }
                return instance;
            }
            set { instance = value; }
        }

        private static Settings instance;
    }
}
