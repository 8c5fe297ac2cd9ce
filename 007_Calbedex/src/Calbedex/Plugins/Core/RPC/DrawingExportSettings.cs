/*
 * Carries a building model, lists of sheet and view fragments, and a list of rooms, as plain data
 * with no logic.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class DrawingExportSettings
	{
		public ViewBuildingModel BuildingModel { get; set; }

		public List<ViewFragment> Sheets { get; set; }

		public List<ViewFragment> Views { get; set; }

		[DataMember(IsRequired = false)]
		public List<ViewRoom> Rooms { get; set; }
	}
}
