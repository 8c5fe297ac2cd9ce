using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// Writes a settings object's public read-write properties as child elements and reads them
    /// back into an existing instance; elements with no matching property, or values that do not
    /// convert, are skipped.
    /// </summary>
    internal sealed class ConfigSerializer
    {
        public XElement Serialize(object settings, string elementName)
        {
            // A null elementName falls back to the settings type's simple name.
            var root = new XElement(elementName ?? settings.GetType().Name);
            foreach (PropertyInfo property in Properties(settings.GetType()))
            {
                object value = property.GetValue(settings);
                // Values are written with the invariant culture; a null value becomes an empty
                // element.
                root.Add(new XElement(property.Name, Convert.ToString(value, CultureInfo.InvariantCulture)));
            }
            return root;
        }

        public void Deserialize(XElement root, object settings, string elementName)
        {
            foreach (PropertyInfo property in Properties(settings.GetType()))
            {
                XElement element = root.Element(property.Name);
                // A missing element leaves the property's current value, so defaults set before
                // the call survive.
                if (element == null)
                {
                    continue;
                }
                // Only format and unsupported-conversion failures are swallowed; any other
                // exception, one from a setter for instance, reaches the caller.
                try
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                    property.SetValue(settings, converter.ConvertFromInvariantString(element.Value));
                }
                catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex.InnerException is FormatException)
                {
                }
            }
        }

        private static PropertyInfo[] Properties(Type type)
        {
            // Indexers and read-only or write-only properties are left out in both directions.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();
        }
    }
}
