/*
 * Mutable pair of two strings, set together by the only constructor and changeable later through
 * the properties; both are stored as given, with null accepted.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueStringString
    {
        private string _key;
        private string _value;

        #region Ctor

        public KeyValueStringString(string key, string value)
        {
            Key = key;
            Value = value;
        }

        #endregion

        #region Properties

        public string Key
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
