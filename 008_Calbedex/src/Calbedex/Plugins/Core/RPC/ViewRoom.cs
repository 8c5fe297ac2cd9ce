/*
 * Holds a room's name and unique ID as two plain string properties, both null until assigned.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewRoom
	{
		private string name;

		private string uniqueId;

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				name = value;
			}
		}

		public string UniqueID
		{
			get
			{
				return this.uniqueId;
			}
			set
			{
				uniqueId = value;
			}
		}
	}
}
