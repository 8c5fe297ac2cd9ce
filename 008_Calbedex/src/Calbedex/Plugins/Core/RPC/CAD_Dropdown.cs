/*
 * Holds one dropdown's entries, its current selection and the key it started with.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_Dropdown
    {
        private string _Value;
        private string _SelectedKey;
        /// <summary>
        /// Comparing this with SelectedKey shows whether the choice changed; the class does not
        /// compute that.
        /// </summary>
        private string _OriginalKey;
        /// <summary>
        /// Stored apart from Entries and SelectedKey, so it is not guaranteed to be in the list or
        /// to match the key.
        /// </summary>
        private CAD_DropdownEntry _SelectedEntry;
        private List<CAD_DropdownEntry> _Entries;

        public string Value { get { return (_Value); } set { _Value = value; } }
        public string SelectedKey { get { return (_SelectedKey); } set { _SelectedKey = value; } }
        public string OriginalKey { get { return (_OriginalKey); } set { _OriginalKey = value; } }
        public CAD_DropdownEntry SelectedEntry { get { return (_SelectedEntry); } set { _SelectedEntry = value; } }
        public List<CAD_DropdownEntry> Entries { get { return (_Entries); } set { _Entries = value; } }
    }
}
