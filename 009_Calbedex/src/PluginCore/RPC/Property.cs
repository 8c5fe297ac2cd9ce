using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Groups a value with its definition and an optional chosen enumeration item. The three
    /// references are set independently. A selected item is not checked against the definition or
    /// the value, and any of them may be null.
    /// </summary>
    public class Property
    {
        private PropertyValue value;

        private ViewPropertyDefinition definition;

        private EnumerationItem selectedEnumerationItem;

        public PropertyValue Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public ViewPropertyDefinition Definition
        {
            get
            {
                return definition;
            }
            set
            {
                definition = value;
            }
        }

        public EnumerationItem SelectedEnumerationItem
        {
            get
            {
                return selectedEnumerationItem;
            }
            set
            {
                selectedEnumerationItem = value;
            }
        }
    }
}
