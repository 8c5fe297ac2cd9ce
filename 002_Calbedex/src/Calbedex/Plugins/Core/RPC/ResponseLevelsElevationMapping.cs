/*
 * Holds one elevation together with an external ID; these are the items of
 * LevelMapping.ElevationMappings.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ResponseLevelsElevationMapping
	{
		public double Elevation
		{
			get
			{
				return this._elevation;
			}
			set
			{
				this._elevation = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this._externalID;
			}
			set
			{
				this._externalID = value;
			}
		}

		private double _elevation;

		private string _externalID;
	}
}
