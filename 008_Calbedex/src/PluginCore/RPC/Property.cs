/*
 * Pairs a property value with its view definition and the enumeration item chosen for it, if any,
 * without checking them against each other.
 */
namespace PluginCore.RPC
{
	public class Property
	{
		private PropertyValue value;

		private ViewPropertyDefinition definition;

		private EnumerationItem selectedEnumerationItem;

		public PropertyValue Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Without "this.", the assignment would set the parameter to itself and leave the
				// field unchanged.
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
