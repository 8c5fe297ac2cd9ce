/*
 * Mutable pair of an int key and a string value; the constructor requires both, stores the string
 * as given, null included, and either can be reassigned later.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueIntString
    {
        private int _key;
        private string _value;

        #region Ctor

        public KeyValueIntString(int key, string value)
        {
            Key = key;
            Value = value;
        }

        #endregion

        #region Properties

        public int Key
        {
            get => _key;
            set => _key = value;
        }

        public string Value
        { 
            get => _value; 
            set => _value = value; 
        }

        #endregion

    }
}
