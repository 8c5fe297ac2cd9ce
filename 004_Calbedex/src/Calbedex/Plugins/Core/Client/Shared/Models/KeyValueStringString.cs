/*
 * Mutable pair of a string key and a string value, both set by the constructor through the
 * properties.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueStringString
    {
        private string _key;
        private string _value;

        public KeyValueStringString(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
