/*
 * Mutable pair of a bool key and an int value; the only constructor requires both and assigns them
 * through the properties, which can be changed afterwards.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueBooleanNumber
    {
        private bool _key;
        private int _value;

        #region Ctor

        public KeyValueBooleanNumber(bool key, int value)
        {
            Key = key;
            Value = value;
        }

        #endregion

        #region Properties

        public bool Key
        { 
            get => _key; 
            set => _key = value; 
        }


        public int Value
        {
            get => _value;
            set => _value = value;
        }

        #endregion

    }
}
