/*
 * Holds a dropdown's state: its entries, a selected entry and key, an original key and a text
 * value. All members are set independently, so SelectedEntry, SelectedKey and Value can disagree
 * unless the caller keeps them in step.
 */
using System.Collections.Generic;


namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        private string _value;
        private int? _selectedKey;
        private int? _originalKey;
        private CAD_DropdownEntry _selectedEntry;
        private List<CAD_DropdownEntry> _entries;

        #region Public Properties

        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public int? SelectedKey
        {
            get
            {
                return this._selectedKey;
            }
            set
            {
                this._selectedKey = value;
            }
        }

        /// <summary>
        /// Kept apart from SelectedKey and never updated by its setter. Under int? equality, two
        /// nulls compare equal and null never equals a number.
        /// </summary>
        public int? OriginalKey
        {
            get
            {
                return this._originalKey;
            }
            set
            {
                this._originalKey = value;
            }
        }

        public CAD_DropdownEntry SelectedEntry
        {
            get
            {
                return this._selectedEntry;
            }
            set
            {
                this._selectedEntry = value;
            }
        }

        public List<CAD_DropdownEntry> Entries
        {
            get
            {
                return this._entries;
            }
            set
            {
                this._entries = value;
            }
        }

        #endregion
    }
}
