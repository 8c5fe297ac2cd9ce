/*
 * A mutable pair of a bool key and an int value, both set by the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueBooleanNumber
    {
        private bool _key;
        private int _value;

        /// <summary>
        /// The constructor assigns through the properties, which store the values unchanged.
        /// </summary>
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
