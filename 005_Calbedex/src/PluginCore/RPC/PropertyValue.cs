namespace PluginCore.RPC
{
    /// <summary>
    /// One property value held in several forms. StoredValue and DisplayValue are separate strings,
    /// and nothing keeps them in step. Update both when changing one.
    /// </summary>
    public class PropertyValue {
        private int MasterIDField;
        private string NameField;
        private string StoredValueField;
        private string DisplayValueField;
        private SimpleDate DateValueField;
        private SimpleDateTime DateTimeValueField;
        private System.Collections.Generic.List<string> ListSelectionValuesField;
        private string InstanceIDField;
        public int MasterID {
            get {
                return this.MasterIDField;
            }
            set {
                this.MasterIDField = value;
            }
        }
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        public string StoredValue {
            get {
                return this.StoredValueField;
            }
            set {
                this.StoredValueField = value;
            }
        }
        public string DisplayValue {
            get {
                return this.DisplayValueField;
            }
            set {
                this.DisplayValueField = value;
            }
        }
        /// <summary>
        /// Optional typed form of the value. It is null when the property is not a date, so check
        /// for null before reading Year, Month or Day.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public SimpleDate DateValue {
            get {
                return this.DateValueField;
            }
            set {
                this.DateValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public SimpleDateTime DateTimeValue {
            get {
                return this.DateTimeValueField;
            }
            set {
                this.DateTimeValueField = value;
            }
        }
        /// <summary>
        /// May be null when omitted. Treat null and an empty list alike unless the server
        /// distinguishes them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Collections.Generic.List<string> ListSelectionValues {
            get {
                return this.ListSelectionValuesField;
            }
            set {
                this.ListSelectionValuesField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string InstanceID {
            get {
                return this.InstanceIDField;
            }
            set {
                this.InstanceIDField = value;
            }
        }
    }
}
