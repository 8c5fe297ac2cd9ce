namespace PluginCore.RPC
{
    /// <summary>
    /// This class is used for Safety Incident hazard enumeration. 
    /// Used because of the special severity functioanlity.
    /// </summary>
    public class EnumerationItemSafety
    {
        /// <summary>
        /// Differs from EnumerationItem by carrying a severity and a parent instead of an extra
        /// object ID and a description.
        /// </summary>
        private string keyBacking;
        private string valueBacking;
        /// <summary>
        /// A value type, so an item that never has a severity set holds the enum's default (0)
        /// member.
        /// </summary>
        private SeverityEnum severityLevelBacking;
        /// <summary>
        /// Not nullable, so "no parent" cannot be told apart from a parent whose ID is 0.
        /// </summary>
        private int parentIDBacking;

        /// <summary>
        /// Storing the key of extra object in enumeration dictionary.
        /// </summary>
        public string Key { get { return keyBacking; } set { keyBacking = value; } }

        /// <summary>
        /// Storing the value of extra object in enumeration dictionary.
        /// </summary>
        public string Value { get { return valueBacking; } set { valueBacking = value; } }

        /// <summary>
        /// Storing the severity of extra object in enumeration dictionary
        /// </summary>
        public SeverityEnum SeverityLevel { get { return severityLevelBacking; } set { severityLevelBacking = value; } }

        /// <summary>
        /// Storing the parent ID of extra object in enumeration dictionary.
        /// </summary>
        public int ParentID { get { return parentIDBacking; } set { parentIDBacking = value; } }
    }
}
