/*
 * Reports an upload's outcome: two building model IDs and a list of drawing results, each pairing
 * an external ID with an int ID.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
	public class UploadResult
	{
		public int BuildingModelBaseID
		{
			get
			{
				return this._buildingModelBaseID;
			}
			set
			{
				this._buildingModelBaseID = value;
			}
		}

		public int BuildingModelID
		{
			get
			{
				return this._buildingModelID;
			}
			set
			{
				this._buildingModelID = value;
			}
		}

		/// <summary>
		/// Null until set; no empty list is created here.
		/// </summary>
		public List<UploadResultDrawingInfo> Drawings
		{
			get
			{
				return this._drawings;
			}
			set
			{
				this._drawings = value;
			}
		}

		private int _buildingModelBaseID;

		private int _buildingModelID;

		private List<UploadResultDrawingInfo> _drawings;
	}
}
