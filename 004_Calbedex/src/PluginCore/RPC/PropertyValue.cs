/*
 * Carries one property value as plain settable members, keeping both the stored and display
 * strings; the later members are marked DataMember(IsRequired = false) and so may be left out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PluginCore.RPC
{
		public class PropertyValue
		{

         public int MasterID { get; set; }


         public string Name { get; set; }


         public string StoredValue { get; set; }


         public string DisplayValue { get; set; }


        /// <summary>
        /// Typed date form of the value; like the three members after it, it is optional.
        /// </summary>
        [DataMember(IsRequired = false)]
         public SimpleDate DateValue { get; set; }


        [DataMember(IsRequired = false)]
         public SimpleDateTime DateTimeValue { get; set; }


        [DataMember(IsRequired = false)]
         public List<string> ListSelectionValues { get; set; }


        [DataMember(IsRequired = false)]
         public string InstanceID { get; set; }

			
		}
}
