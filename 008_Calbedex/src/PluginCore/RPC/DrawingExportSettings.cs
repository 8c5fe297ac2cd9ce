/*
 * Carries an export payload as plain properties: a building model and lists of sheets, views and
 * rooms. Setters store the given references unchanged, so any member never assigned stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class DrawingExportSettings
	{
		public ViewBuildingModel BuildingModel
		{
			get
			{
				return this.buildingModel;
			}
			set
			{
				this.buildingModel = value;
			}
		}

		public List<ViewFragment> Sheets
		{
			get
			{
				return this.sheets;
			}
			set
			{
				this.sheets = value;
			}
		}

		public List<ViewFragment> Views
		{
			get
			{
				return this.views;
			}
			set
			{
				this.views = value;
			}
		}


		/// <summary>
		/// Only Rooms is marked optional, so a serializer that honors the attribute accepts input
		/// without it.
		/// </summary>
		[DataMember(IsRequired=false)]
		public List<ViewRoom> Rooms
		{
			get
			{
				return this.rooms;
			}
			set
			{
				this.rooms = value;
			}
		}

		private ViewBuildingModel buildingModel;

		private List<ViewFragment> sheets;

		private List<ViewFragment> views;

		private List<ViewRoom> rooms;
	}
}
