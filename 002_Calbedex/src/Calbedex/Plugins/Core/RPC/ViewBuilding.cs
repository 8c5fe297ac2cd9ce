/*
 * Describes one building by its ID, base ID, name, cache path and optional tag, each kept in a
 * backing field with no checks.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewBuilding
	{
		public int BuildingID
		{
			get
			{
				return this._buildingID;
			}
			set
			{
				this._buildingID = value;
			}
		}

		public int BaseID
		{
			get
			{
				return this._baseID;
			}
			set
			{
				this._baseID = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string CachePath
		{
			get
			{
				return this._cachePath;
			}
			set
			{
				this._cachePath = value;
			}
		}

		/// <summary>
		/// Marked not required, so the tag may be absent; if unset, it stays null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string Tag
		{
			get
			{
				return this._tag;
			}
			set
			{
				this._tag = value;
			}
		}

		private int _buildingID;

		private int _baseID;

		private string _name;

		private string _cachePath;

		private string _tag;
	}
}
