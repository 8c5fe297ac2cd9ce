/*
 * Holds a building's identifiers, name, cache path and optional tag as plain read/write properties
 * with no checks or logic, so every value passes through unchanged.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewBuilding
	{
		private int buildingId;

		private int baseId;

		private string name;

		private string cachePath;

		private string tag;

		public int BuildingID
		{
			get
			{
				return this.buildingId;
			}
			set
			{
				buildingId = value;
			}
		}

		public int BaseID
		{
			get
			{
				return this.baseId;
			}
			set
			{
				baseId = value;
			}
		}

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

		public string CachePath
		{
			get
			{
				return this.cachePath;
			}
			set
			{
				cachePath = value;
			}
		}

		/// <summary>
		/// Only this member is marked DataMember, with IsRequired false; if it is never set it
		/// stays null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				tag = value;
			}
		}
	}
}
