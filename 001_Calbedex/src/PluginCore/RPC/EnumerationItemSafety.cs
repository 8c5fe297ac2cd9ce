/*
 * Holds one key/value entry with a severity level and a parent ID, and each property passes its
 * field through unchanged. On a new instance the strings are null, the severity is the enum's zero
 * value and ParentID is 0.
 */
using System.Runtime.Serialization.Json;


namespace PluginCore.RPC
{
    public class EnumerationItemSafety
    {
        private string key;

        private string value;

        private SeverityEnum severityLevel;

        private int parentID;

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The qualifier is required here. A bare value on the left would name the setter's
                // implicit parameter, so the line would assign that parameter to itself and leave
                // the field unchanged.
                this.value = value;
            }
        }

        public SeverityEnum SeverityLevel
        {
            get
            {
                return severityLevel;
            }
            set
            {
                severityLevel = value;
            }
        }

        public int ParentID
        {
            get
            {
                return parentID;
            }
            set
            {
                parentID = value;
            }
        }
    }
}
