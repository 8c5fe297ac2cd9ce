/*
 * Holds the state of a selectable list. Entries gives the choices, and SelectedKey, OriginalKey
 * and SelectedEntry are stored independently of it.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_Dropdown
    {
        private string _Value;
        public string Value { get { return _Value; } set { _Value = value; } }

        /// <summary>
        /// Plain strings with no link to Entries: nothing makes SelectedKey match an entry's Key or
        /// keep SelectedEntry in step with it.
        /// </summary>
        private string _SelectedKey;
        public string SelectedKey { get { return _SelectedKey; } set { _SelectedKey = value; } }

        private string _OriginalKey;
        public string OriginalKey { get { return _OriginalKey; } set { _OriginalKey = value; } }

        private CAD_DropdownEntry _SelectedEntry;
        public CAD_DropdownEntry SelectedEntry { get { return _SelectedEntry; } set { _SelectedEntry = value; } }

        /// <summary>
        /// Null until assigned; this class never creates it.
        /// </summary>
        private List<CAD_DropdownEntry> _Entries;
        public List<CAD_DropdownEntry> Entries { get { return _Entries; } set { _Entries = value; } }
    }

    /// <summary>
    /// One choice with separate Key and Id strings. Nothing here makes the two equal, or unique
    /// across a list.
    /// </summary>
    public class CAD_DropdownEntry
    {
        private string _Key;
        public string Key { get { return _Key; } set { _Key = value; } }

        private string _DisplayValue;
        public string DisplayValue { get { return _DisplayValue; } set { _DisplayValue = value; } }

        private string _Details;
        public string Details { get { return _Details; } set { _Details = value; } }

        private string _Id;
        public string Id { get { return _Id; } set { _Id = value; } }

    }
}
