namespace PluginCore.RPC
{
    /// <summary>
    /// This class is used for standard enumeration property.
    /// </summary>
    public class EnumerationItem
    {
        /// <summary>
        /// Nullable, so an item without an extra object carries null rather than 0.
        /// </summary>
        private int? extraObjectIDBacking;
        /// <summary>
        /// Key, Value and Description are free strings with no uniqueness check here, so duplicate
        /// keys are not prevented.
        /// </summary>
        private string keyBacking;
        private string valueBacking;
        private string descriptionBacking;

        /// <summary>
        /// Storing the ID of extra object in enumeration dictionary.
        /// </summary>
        public int? ExtraObjectID { get { return extraObjectIDBacking; } set { extraObjectIDBacking = value; } }

        /// <summary>
        /// Storing the key of extra object in enumeration dictionary.
        /// </summary>
        public string Key { get { return keyBacking; } set { keyBacking = value; } }

        /// <summary>
        /// Storing the value of extra object in enumeration dictionary.
        /// </summary>
        public string Value { get { return valueBacking; } set { valueBacking = value; } }

        /// <summary>
        /// Storing the description of extra object in enumeration dictionary.
        /// </summary>
        public string Description { get { return descriptionBacking; } set { descriptionBacking = value; } }
    }
}
