/*
 * Groups a property's value with its view definition and selected enumeration item.
 */
namespace PluginCore.RPC
{
		public class Property
		{

         public PropertyValue Value { get; set; }


         public ViewPropertyDefinition Definition { get; set; }


         public EnumerationItem SelectedEnumerationItem { get; set; }

			
		}
}
