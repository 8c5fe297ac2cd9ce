/*
 * A mutable pair of an int key and a string value. The constructor stores both unchanged, and the
 * value may be null.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueIntString
    {
        private int _key;
        private string _value;

        public KeyValueIntString(int key, string value)
        {
            Key = key;
            Value = value;
        }

        public int Key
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
