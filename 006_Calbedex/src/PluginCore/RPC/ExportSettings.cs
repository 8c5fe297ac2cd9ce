/*
 * Holds the site, building and model chosen for an export, plus a message about a model conflict,
 * all as plain get/set properties that check nothing.
 */
namespace PluginCore.RPC
{
	public class ExportSettings
	{
		/// <summary>
		/// The IDs are plain ints and read 0 until set, and the names read null; nothing here keeps
		/// an ID in step with its matching name.
		/// </summary>
		private int selectedSiteID;

		private int selectedBuildingID;

		private string selectedBuildingName;

		private int selectedModelID;

		private string selectedModelName;

		private string modelConflictMessage;

		public int SelectedSiteID
		{
			get
			{
				return selectedSiteID;
			}
			set
			{
				selectedSiteID = value;
			}
		}

		public int SelectedBuildingID
		{
			get
			{
				return selectedBuildingID;
			}
			set
			{
				selectedBuildingID = value;
			}
		}

		public string SelectedBuildingName
		{
			get
			{
				return selectedBuildingName;
			}
			set
			{
				selectedBuildingName = value;
			}
		}

		public int SelectedModelID
		{
			get
			{
				return selectedModelID;
			}
			set
			{
				selectedModelID = value;
			}
		}

		public string SelectedModelName
		{
			get
			{
				return selectedModelName;
			}
			set
			{
				selectedModelName = value;
			}
		}

		public string ModelConflictMessage
		{
			get
			{
				return modelConflictMessage;
			}
			set
			{
				modelConflictMessage = value;
			}
		}
	}

}
