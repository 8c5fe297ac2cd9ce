/*
 * One selectable entry of a CAD_Dropdown: a nullable int key, a string Id, display text and
 * details, each stored as given.
 */
namespace PluginCore.RPC
{
    public class CAD_DropdownEntry
    {
        /// <summary>
        /// Key and Id are separate, so an entry may have either, both or neither. Nothing checks
        /// that keys are unique within a dropdown's Entries.
        /// </summary>
        private int? _key;
        private string _displayValue;
        private string _details;
        private string _id;

        #region Public Properties

        public int? Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public string DisplayValue
        {
            get
            {
                return this._displayValue;
            }
            set
            {
                this._displayValue = value;
            }
        }

        public string Details
        {
            get
            {
                return this._details;
            }
            set
            {
                this._details = value;

            }
        }

        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }


        #endregion
    }
}
