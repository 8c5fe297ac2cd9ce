/*
 * Mutable pair of a bool key and an int value. The constructor sets both through the properties,
 * which use plain backing fields.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueBooleanNumber
    {
        private bool _key;
        private int _value;

        public KeyValueBooleanNumber(bool key, int value)
        {
            Key = key;
            Value = value;
        }

        public bool Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
